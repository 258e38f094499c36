/*
 * Holds shared drawing settings (colors and frame widths) in static fields, so every reader sees
 * the same values and a change applies everywhere at once. Most settings live only in memory and
 * return to their initializers when the process restarts. The three background colors work
 * differently. Each getter loads its value from Konfigurace on first use and caches it in a
 * nullable field. Each setter writes to Konfigurace before updating that cache, so these colors
 * persist across runs.
 */
using System.Drawing;
using QuareNia.Tools;

namespace QuareNia.SdileneCtrls.Harmonogramy
{
    public class Barvy
    {
        private static Color _Vazby = Color.FromArgb(0, 215, 0);

        public static Color Vazby
        {
            get { return _Vazby; }
            set { _Vazby = value; }
        }

        private static Color _VazbyNeviditelna = Color.Gray;

        public static Color VazbyNeviditelna
        {
            get { return _VazbyNeviditelna; }
            set { _VazbyNeviditelna = value; }
        }

        private static Color _KrytickaCesta = Color.Red;

        public static Color KrytickaCesta
        {
            get { return _KrytickaCesta; }
            set { _KrytickaCesta = value; }
        }

        private static Color _DatumyNutne = Color.Red;

        public static Color DatumyNutne
        {
            get { return _DatumyNutne; }
            set { _DatumyNutne = value; }
        }

        private static float _SilaRamu_Varianta = 1.0f;
        private static Color _BarvaRamu_Varianta = Color.Black;
        /// <summary>
        /// Null here means the value has not been loaded yet, not that there is no color. The
        /// getter tests it to decide whether to query configuration.
        /// </summary>
        private static Color? _BarvaPozadi_Varianta = null;

        public static Color BarvaPozadi_Varianta
        {
            get
            {
                // Configuration is read only once. After the first read or any set, the cached
                // value is returned even if the stored setting changes elsewhere.
                if (_BarvaPozadi_Varianta == null)
                {
                    object o = Konfigurace.VratKonfiguraci("HGM_BarvaPozadi_Varianta", false);
                    // A missing key falls back to Red, which is cached but not written back. The
                    // cast unboxes the stored object, so anything other than a Color throws
                    // InvalidCastException.
                    if (o != null)
                        _BarvaPozadi_Varianta = (Color)o;
                    else
                        _BarvaPozadi_Varianta = Color.Red;
                }

                return _BarvaPozadi_Varianta.Value;
            }
            set
            {
                // The value is persisted before it is cached. If the write throws, the cache keeps
                // its previous value.
                Konfigurace.ZapisKonfiguraci("HGM_BarvaPozadi_Varianta", value, false);
                _BarvaPozadi_Varianta = value;
            }
        }

        public static Color BarvaRamu_Varianta
        {
            get { return _BarvaRamu_Varianta; }
            set { _BarvaRamu_Varianta = value; }
        }

        public static float SilaRamu_Varianta
        {
            get { return _SilaRamu_Varianta; }
            set { _SilaRamu_Varianta = value; }
        }

        /// <summary>
        /// Frame width and frame color are in-memory only. Unlike the background, they are neither
        /// loaded from nor saved to Konfigurace.
        /// </summary>
        private static float _SilaRamu_Objekt = 1.0f;
        private static Color _BarvaRamu_Objekt = Color.Black;
        private static Color? _BarvaPozadi_Objekt = null;

        public static Color BarvaPozadi_Objekt
        {
            get
            {
                if (_BarvaPozadi_Objekt == null)
                {
                    // This uses the same lazy load as the Varianta background, with its own key
                    // and Blue as the default.
                    object o = Konfigurace.VratKonfiguraci("HGM_BarvaPozadi_Objekt", false);
                    if (o != null)
                        _BarvaPozadi_Objekt = (Color)o;
                    else
                        _BarvaPozadi_Objekt = Color.Blue;
                }

                return _BarvaPozadi_Objekt.Value;
            }
            set
            {
                Konfigurace.ZapisKonfiguraci("HGM_BarvaPozadi_Objekt", value, false);
                _BarvaPozadi_Objekt = value;
            }
        }

        public static Color BarvaRamu_Objekt
        {
            get { return _BarvaRamu_Objekt; }
            set { _BarvaRamu_Objekt = value; }
        }

        public static float SilaRamu_Objekt
        {
            get { return _SilaRamu_Objekt; }
            set { _SilaRamu_Objekt = value; }
        }


        private static float _SilaRamu_PR = 1.0f;
        private static Color _BarvaRamu_PR = Color.Black;
        private static Color? _BarvaPozadi_PR = null;

        public static Color BarvaPozadi_PR
        {
            get
            {
                if (_BarvaPozadi_PR == null)
                {
                    // This uses the same lazy load again, with key HGM_BarvaPozadi_PR and Green as
                    // the default when nothing is stored.
                    object o = Konfigurace.VratKonfiguraci("HGM_BarvaPozadi_PR", false);
                    if (o != null)
                        _BarvaPozadi_PR = (Color)o;
                    else
                        _BarvaPozadi_PR = Color.Green;
                }

                return _BarvaPozadi_PR.Value;
            }
            set
            {
                // Writing under the same key that the getter reads makes the stored value take
                // effect on the next run.
                Konfigurace.ZapisKonfiguraci("HGM_BarvaPozadi_PR", value, false);
                _BarvaPozadi_PR = value;
            }
        }

        public static Color BarvaRamu_PR
        {
            get { return _BarvaRamu_PR; }
            set { _BarvaRamu_PR = value; }
        }

        public static float SilaRamu_PR
        {
            get { return _SilaRamu_PR; }
            set { _SilaRamu_PR = value; }
        }
    }
}
