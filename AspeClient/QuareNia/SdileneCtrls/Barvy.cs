using System.Drawing;

namespace QuareNia.SdileneCtrls
{
    /// <summary>
    /// Shared palette so every grid shows the same kinds of rows in the same colour; each value
    /// comes from a static property, so callers always read one constant colour.
    /// </summary>
    public class Barvy
    {
        /// <summary>
        /// barva pozadí varianty
        /// </summary>
        public static Color GridBckgVarianta
        {
            // A pale red tint marks variant rows.
            get { return Color.FromArgb(245, 225, 225);}
        }

        /// <summary>
        /// barva pozadí stavby
        /// </summary>
        public static Color GridBckgStavba
        {
            // A pale cyan tint marks building rows.
            get { return Color.FromArgb(225, 245, 245); }
        }

        /// <summary>
        /// barva pozadí objektu
        /// </summary>
        public static Color GridBckgObjekt
        {
            // A pale blue tint marks object rows.
            get { return Color.FromArgb(225, 225, 245); }
        }

        /// <summary>
        /// barva pozadí ZP
        /// </summary>
        public static Color GridBckgZP
        {
            // A pale green tint marks ZP rows.
            get { return Color.FromArgb(225, 245, 225); }
        }

        /// <summary>
        /// barva pozadí položek rozpočtu
        /// </summary>
        public static Color GridBckgSD
        {
            // Neutral grey, so budget item rows stand apart from the coloured levels above them.
            get { return Color.FromArgb(225, 225, 225); }
        }

        /// <summary>
        /// barva pozadí editačních políček editace cen a pracnosti
        /// </summary>
        public static Color GridBckgEditCeny
        {
            get { return Color.LightYellow; }
        }

        /// <summary>
        /// barva pozadí editačního polička procent [ZP]
        /// </summary>
        public static Color GridBckgEditProcZP
        {
            // A stronger green than GridBckgZP, so the editable percent cell stands out on a ZP
            // row.
            get { return Color.FromArgb(190, 240, 190); }
        }

        /// <summary>
        /// barva pozadí editačního políčka pro rozpouštění limitů
        /// </summary>
        public static Color GridBckgLimitkyEdit
        {
            get { return Color.White; }
        }

        /// <summary>
        /// barva pozadí při změně hodnoty limitu
        /// </summary>
        public static Color GridBckgLimitkyZmena
        {
            get { return Color.LemonChiffon; }
        }

        /// <summary>
        /// barva pozadí limitů neměnných
        /// </summary>
        public static Color GridBckgLimitkyNormalni
        {
            // A slightly darker grey than GridBckgSD keeps fixed limits apart from changed and
            // editable ones.
            get { return Color.FromArgb(220, 220, 220); }
        }

        /// <summary>
        /// barva textu kladné PR - běžná
        /// </summary>
        public static Color PRObycejna
        {
            get { return Color.Black; }
        }

        /// <summary>
        /// barva textu kladné PR - založena dodatkem
        /// </summary>
        public static Color PRZalozenaDodatkem
        {
            get { return Color.Green; }
        }

        /// <summary>
        /// barva textu kladné PR - čerpána dodatkovaná
        /// </summary>
        public static Color PRCerpanaDodatkovana
        {
            get { return Color.Orange; }
        }

    }
}
