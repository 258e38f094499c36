using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace AspeClient.Tools
{
    /// <summary>
    /// Vrati retezec obsahujici cestu predaneho control objektu ve stromu control objektu.
    /// Vraceny retezec se sklada ze jmen objektu od predaneho objektu az po korenovy objekt.
    /// </summary>
    public class ControlPath
    {
        /// <summary>
        /// Vrati retezec obsahujici cestu predaneho control objektu ve stromu control objektu.
        /// </summary>
        public static string GetPath(Control control)
        {
            // The path runs from the given control up to the root, with names concatenated without
            // separators. A null control gives an empty string.
            StringBuilder sb = new StringBuilder();
            UniquePath(control, sb);
            return sb.ToString();

        }

        /// <summary>
        /// Vrati hash cesty predaneho control objektu.
        /// </summary>
        public static string GetComponentID(Control control)
        {
            StringBuilder sb = new StringBuilder();
            UniquePath(control, sb);
            // String.GetHashCode is not guaranteed stable across runtimes or processes, so this ID
            // should not be persisted. Different paths may also collide.
            return sb.ToString().GetHashCode().ToString();
        }

        private static void UniquePath(Control control, StringBuilder sb)
        {
            if (control == null)
            {
                return;
            }

            // Unnamed controls contribute an empty string, so sibling paths can come out
            // identical.
            sb.Append(control.Name);
            UniquePath(control.Parent, sb);
        }
    }

}
