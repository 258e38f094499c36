/*
 * Holds process-wide static state for the client: the manager and server interfaces set by startup
 * code, the running module, the client identifier, the toolbar and settings objects, and the main
 * form. The static constructor runs once before first use. It picks the culture from configuration
 * with a fallback, applies it to the current thread and fills a shared 25x25 image list from icon
 * resources. Around this state sit helpers that load images from byte arrays or through the
 * manager, map error IDs to resource strings, find the server's code for the current language and
 * detect edits in DataSet, DataTable and DataRow objects.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using System.Configuration;
using System.Resources;

using System.ComponentModel;
using System.Data;
using System.IO;

using AspeClient.Tools.Resources;
using AspeServer.Interface;
using System.Collections.Generic;

namespace AspeClient.Tools
{
    /// <summary>
    /// RF, která je dostupná jako statická. Poskytuje data, která určují chod programu
    /// </summary>
    public class SdileneObjekty
    {
        /// <summary>
        /// Null until startup code assigns ModulASPESpravce; VratImage checks it for null, and
        /// RoleFirmy reads its parameter DataSet through it.
        /// </summary>
        private static ImodulSpravce _spravce;
        private static ImodulSpravce _spravceArchiv;
        private static IAspeServer _server;
        /// <summary>
        /// Readonly, so only the static constructor can assign it; NastavJazyk always reapplies
        /// this same value.
        /// </summary>
        private static readonly string _culture;
        /// <summary>
        /// Used when neither the configuration source nor the app settings give a non-empty culture
        /// name.
        /// </summary>
        private const string default_culture = "cs-CZ";
        private static ImageList _img_list;
        private static Form _appForm;
        /// <summary>
        /// Both objects are created during type initialization, and their properties have no
        /// setter, so the same instances serve the whole process.
        /// </summary>
        private static ToolBarInterpret _tbi = new ToolBarInterpret();
        private static AppSettings _appsettings = new AppSettings();
        private static TYP_MODULU _beziciModul = TYP_MODULU.ASPE;
        private static string _clientGuid = "";
        private static bool _refreshStromAspe = false;

        /// <summary>
        /// Both dictionaries start as null; a caller must assign one before adding entries.
        /// </summary>
        public static Dictionary<string, bool> ExpanderConfig;
        public static Dictionary<string, int[]> GridConfig;

        public static TYP_MODULU BeziciModul
        {
            get
            {
                return _beziciModul;
            }
            set
            {
                _beziciModul = value;
            }
        }

        public static string ClientGuid
        {
            get
            {
                return _clientGuid;
            }
            set
            {
                _clientGuid = value;
            }
        }

        public static bool RefreshStromAspe
        {
            get
            {
                return _refreshStromAspe;
            }
            set
            {
                _refreshStromAspe = value;
            }
        }

        public static AppSettings AspeAppSettings
        {
            get
            {
                return _appsettings;
            }
        }

        public static ToolBarInterpret AppToolBar
        {
            get
            {
                return _tbi;
            }
        }

        public static ImodulSpravce ModulASPESpravce
        {
            get
            {
                return _spravce;
            }
            set
            {
                _spravce = value;
            }
        }

        public static ImodulSpravce ModulASPESpravceArchiv
        {
            get
            {
                return _spravceArchiv;
            }
            set
            {
                _spravceArchiv = value;
            }
        }

        public static IAspeServer AspeServer
        {
            get
            {
                return _server;
            }
            set
            {
                _server = value;
            }
        }

        static SdileneObjekty()
        {
            _culture = null;
            _img_list = null;
            _appForm = null;
            // Any exception while reading the configuration is swallowed. A failure here would
            // otherwise fail type initialization, and every later use of the class would then
            // throw TypeInitializationException.
            try
            {
                // In the Windows Forms designer the configuration lookup is skipped, so the
                // default culture is used.
                if( System.ComponentModel.LicenseManager.UsageMode != LicenseUsageMode.Designtime )
                {
                    _culture=GetAppConfigSettings( "culture" );
                }
            }
            catch( Exception )
            {
            }

            // A missing key (null) and an empty name both fall back; with no culture set anywhere
            // the result is "cs-CZ".
            if( string.IsNullOrEmpty( _culture ) )
                _culture = default_culture;

            // Order matters: NastavJazyk builds a CultureInfo from _culture, so it has to run
            // after the fallback has filled the field.
            NastavJazyk();

            InitImageList();
        }

        /// <summary>
        /// For "culture", the value that Konfigurace returns for "keyCulture" wins when it is a
        /// non-empty string. Otherwise, as for every other key, the value comes from the
        /// appSettings section, where a missing key gives null.
        /// </summary>
        public static string GetAppConfigSettings( string key )
        {
            // speciální případ culture
            if( key=="culture" )
            {
                object culture=Konfigurace.VratKonfiguraci( "keyCulture" );
                if( culture is string )
                {
                    if( (string)culture!="" )
                        return (string)culture;
                }

            }

            return ConfigurationManager.AppSettings[ key ];
        }

        public static Form AppForm
        {
            get
            {
                return _appForm;
            }
            set
            {
                _appForm = value;
            }
        }

        private static void InitImageList()
        {
            int i;
            int k = 0;

            _img_list = new System.Windows.Forms.ImageList();
            _img_list.ImageSize = new System.Drawing.Size( 25, 25 );
            _img_list.TransparentColor = Color.Transparent;

                        // nactu obrazky pro ToolBar
            string name;

            
            // Names are stored in pairs, enabled then disabled, so icon n sits at index 2n-2 and
            // its disabled form at 2n-1; for i = 3 the loop writes "icoApp003" at index 4 and
            // "icoApp003_disabled" at index 5.
            string[] jmena = new string[ 48 ];
            for( i = 1; i <= 24; i++ )
            {
                name = "icoApp" + i.ToString( "d3" );
                jmena[ k++ ] = name;
                name += "_disabled";
                jmena[ k++ ] = name;
            }

            // Images are added in array order, so each image-list index matches the name index
            // built above.
            foreach( Image obr in VratIkonz( jmena ) )
            {
                _img_list.Images.Add( obr );
            }
        }

               //Slouží pro vracení obrázků pro celou aplikaci
               //Mírně optimalizované, pokud hledaný obrázek neexistuje vrací null a pokračuje v cyklu!
        private static Image[] VratIkonz( string[] jmena )
        {
            // One slot per name; a name absent from the resources leaves null in its slot, because
            // GetObject returns null and the as-cast keeps it.
            Image[] obrazky = new Image[ jmena.Length ];

            ResourceManager rm = AspeIkonz.ResourceManager;
            int i = 0;
            foreach( string jmeno in jmena )
            {
                // An exception for one name is swallowed and the loop goes on with the next name.
                try
                {
                    object obr = rm.GetObject( jmeno );
                    // i advances only when GetObject returns without throwing.
                    obrazky[ i++ ] = obr as Image;
                }
                catch( Exception )
                {
                }
            }


            return obrazky;
        }

        /// <summary>Vrací sadu ikon fialového stylu</summary>
        public static ImageList AspeImageList
        {
            get
            {
                return _img_list;
            }
        }

        /// <summary>
        /// Sets both the formatting culture and the UI culture, but only for the calling thread;
        /// other threads keep their own settings.
        /// </summary>
        public static void NastavJazyk()
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo( _culture );
        }

        public static string VratAktualniCulture()
        {
            return _culture;
        }

        /// <summary>
        /// Funkce pro vytvoření obrázku z pole
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Image VytvorImage( byte[] data )
        {
            // Returns null for null input and for bytes that cannot be read as an image, because
            // any exception from the stream or decoder is caught.
            Image img=null;
            try
            {
                if( data!=null )
                {
                    MemoryStream ms=new MemoryStream( data );
                    // The stream stays open: Image.FromStream expects its stream to stay open while
                    // the image is in use.
                    img=Image.FromStream( ms, true );
                    data=null;
                }
            }
            catch
            {
                return null;
            }

            return img;
        }

        /// <summary>Vrací image z DB pomocí identifikačního čísla</summary>
        /// <param name="kod"></param>
        /// <returns></returns>
        public static Image VratImage( int kod )
        {
            // Both VratImage overloads return null when no manager is set or when the manager call
            // or the decoding throws, so a caller cannot tell a missing image from a failed one.
            if( ModulASPESpravce != null )
            {
                try
                {
                    return VytvorImage( ModulASPESpravce.VratImage( kod ) );
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>Vrací image z DB pomocí značky</summary>
        /// <param name="znacka"></param>
        /// <returns></returns>
        public static Image VratImage( string znacka )
        {
            if ( ModulASPESpravce != null )
            {
                try
                {
                    return VytvorImage( ModulASPESpravce.VratImage( znacka ) );
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

               //Slouží pro vraceni hlášek, složících při chybách
        public static string ChyboveHlaseni( AspeSdilene.ErrorID id )
        {
            string hlaseni = "";

            // The resource key is "err" plus the enum member name, so ErrorID.X gives "errX"; a
            // value with no named member gives its number instead, as in "err42".
            string name = "err" + id.ToString();

            hlaseni = Resource.VratString( "resource_MF", name );

            // A missing key falls back to the generic message; if that key is missing too, the
            // result is null.
            if( hlaseni == null )
            {
                hlaseni = Resource.VratString( "resource_MF", "errNeznamaChyba" );
            }

            return hlaseni;
        }

        public static int VratKodAktualnihoJazyku()
        {
            // Needs AspeServer to be set first. Each row's "id" column is compared with the thread
            // culture name, such as "cs-CZ", and the matching row's "kod" must hold a boxed int
            // for the cast to work.
            DataSet ds=AspeServer.SeznamJazyku();
            string aktualni = Thread.CurrentThread.CurrentCulture.Name;
            foreach( DataRow dr in ds.Tables[ 0 ].Rows )
            {
                if( dr[ "id" ].ToString() == aktualni )
                    return (int)dr[ "kod" ];
            }
            // With no matching row, code 1 is returned.
            return 1;
        }

        public static int SirkaScrollBoxu()
        {
            // Width in pixels of the system vertical scroll bar.
            return SystemInformation.VerticalScrollBarWidth;
        }


        //Slouží pro identifikaci změn v datasetu, zjišťuje, zda se změnil jeho obsah
        public static bool HasDSChanges( DataSet dataSet )
        {
            if( dataSet == null )
            {
                return false;
            }

            for( int i = 0; i < dataSet.Tables.Count; i++ )
            {
                for( int j = 0; j < dataSet.Tables[ i ].Rows.Count; j++ )
                {
                    for( int k = 0; k < dataSet.Tables[ i ].Columns.Count; k++ )
                    {
                        // Row state is tested before any version is read. An Added row has no
                        // Original version and a Deleted row has no Current version, so reading
                        // the absent version would throw.
                        if( dataSet.Tables[ i ].Rows[ j ].RowState == DataRowState.Added )
                        {
                            return true;
                        }
                        if( dataSet.Tables[ i ].Rows[ j ].RowState == DataRowState.Deleted )
                        {
                            return true;
                        }

                        // The "razitko" column is skipped, so a row whose only changed value is in
                        // that column counts as unchanged.
                        if( dataSet.Tables[ i ].Columns[ k ].ColumnName == "razitko" ) continue;

                        // Boxed values are compared with Equals, so a value edited back to its
                        // original reports no change; for example, 5 changed to 6 and back to 5
                        // gives false.
                        if( !dataSet.Tables[ i ].Rows[ j ][ k, DataRowVersion.Original ].Equals( dataSet.Tables[ i ].Rows[ j ][ k, DataRowVersion.Current ] ) )
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }


        //Slouží pro identifikaci změn v datatablu, zjišťuje, zda se změnil jeho obsah
        public static bool HasDTChanges( DataTable dataTable )
        {
            if( dataTable == null )
            {
                return false;
            }

            // Same walk as HasDSChanges, including the state tests and the "razitko" skip, but for
            // a single table.
            for( int j = 0; j < dataTable.Rows.Count; j++ )
            {
                for( int k = 0; k < dataTable.Columns.Count; k++ )
                {
                    if( dataTable.Rows[ j ].RowState == DataRowState.Added )
                    {
                        return true;
                    }
                    if( dataTable.Rows[ j ].RowState == DataRowState.Deleted )
                    {
                        return true;
                    }

                    if( dataTable.Columns[ k ].ColumnName == "razitko" )
                        continue;

                    if( !dataTable.Rows[ j ][ k, DataRowVersion.Original ].Equals( dataTable.Rows[ j ][ k, DataRowVersion.Current ] ) )
                    {
                        return true;
                    }
                }
            }
            return false;
        }


        //Slouží pro identifikaci změn v datarowu, zjišťuje, zda se změnil jeho obsah
        public static bool HasDRChanges( DataRow dataRow )
        {
            if( dataRow == null )
            {
                return false;
            }

            // Unlike the table and DataSet checks, every column is compared here, "razitko"
            // included.
            for( int k = 0; k < dataRow.Table.Columns.Count; k++ )
            {
                if( dataRow.RowState == DataRowState.Added )
                {
                    return true;
                }
                if( dataRow.RowState == DataRowState.Deleted )
                {
                    return true;
                }

                if( !dataRow[ k, DataRowVersion.Original ].Equals( dataRow[ k, DataRowVersion.Current ] ) )
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Barvy pro jednotlivé typy řádků
        /// </summary>
        public static class AspeColors
        {
            /// <summary>
            /// The five nested classes share the same selected background and black fonts and
            /// differ only in BackColor. The fields are static and writable, so any change is seen
            /// by every later reader.
            /// </summary>
            public static class Varinata
            {
                /// <summary>
                /// Arguments are alpha, red, green and blue; alpha 255 is fully opaque.
                /// </summary>
                public static Color BackColor = Color.FromArgb( 255, 240, 240, 240 );
                public static Color BackColorFont = Color.FromArgb( 255, 0, 0, 0 );
                public static Color SelectedBackColor = Color.FromArgb( 255, 209, 232, 255 );
                public static Color SelectedBackColorFont = Color.FromArgb( 255, 0, 0, 0 );
            }

            public static class Objekt
            {
                public static Color BackColor = Color.FromArgb( 255, 238, 243, 210 );
                public static Color BackColorFont = Color.FromArgb( 255, 0, 0, 0 );
                public static Color SelectedBackColor = Color.FromArgb( 255, 209, 232, 255 );
                public static Color SelectedBackColorFont = Color.FromArgb( 255, 0, 0, 0 );
            }

            public static class StavebniDil
            {
                public static Color BackColor = Color.FromArgb( 255, 252, 248, 226 );
                public static Color BackColorFont = Color.FromArgb( 255, 0, 0, 0 );
                public static Color SelectedBackColor = Color.FromArgb( 255, 209, 232, 255 );
                public static Color SelectedBackColorFont = Color.FromArgb( 255, 0, 0, 0 );
            }

            public static class PolozkaRozpoctu
            {
                public static Color BackColor = Color.FromArgb( 255, 255, 255, 255 );
                public static Color BackColorFont = Color.FromArgb( 255, 0, 0, 0 );
                public static Color SelectedBackColor = Color.FromArgb( 255, 209, 232, 255 );
                public static Color SelectedBackColorFont = Color.FromArgb( 255, 0, 0, 0 );
            }

            public static class Ostani
            {
                public static Color BackColor = Color.FromArgb( 255, 255, 255, 255 );
                public static Color BackColorFont = Color.FromArgb( 255, 0, 0, 0 );
                public static Color SelectedBackColor = Color.FromArgb( 255, 209, 232, 255 );
                public static Color SelectedBackColorFont = Color.FromArgb( 255, 0, 0, 0 );
            }
        }
    }
}
