using System;
using System.Data.SqlTypes;

using System.Globalization;
using System.Threading;
using AspeClient.Tools.Resources;

namespace AspeClient.Tools
{
    /// <summary>
    /// Třída pro implicitní (nestandardní) matematické operace
    /// </summary>
    public class Matika
    {
        /// <summary>
        /// standardní stejnojmenná funkce neopravuje korekci chyby při práci
        /// s num. stejnojm. funkce opravuje chybu
        /// </summary>
        /// <param name="co">vstupní číslo</param>
        /// <param name="pocetDesetinnychMist">pocetDesetinnychMist</param>
        /// <returns>zao</returns>
        public static double Round( double co, int pocetDesetinnychMist )
        {
            // This rounds half up toward positive infinity, so 2.5 becomes 3 and -2.5 becomes -2,
            // where Math.Round would give 2 by default.
            double multi = Math.Pow(10, pocetDesetinnychMist);
            // Adding one half and then taking the floor gives that rounding. For example, 1.235
            // with 2 places gives 123.5 + 0.5 = 124, which is 1.24. Because double is binary, a
            // value just below the half may still round down.
            double pom = Math.Floor((co * multi) + 5e-1);
            double cislo = pom / multi;

            return cislo;
        }

        /// <summary>
        /// náhleda stejnojmenná fce pracuje stejně jako s double fce.
        /// </summary>
        /// <param name="co">vstupní číslo</param>
        /// <param name="pocetDesetinnychMist">předavame desetinna mista</param>
        /// <returns>zao</returns>
        public static decimal Round( decimal co, int pocetDesetinnychMist )
        {
            // The scale factor is computed as a double and then cast to decimal. A negative place
            // count gives a fractional factor such as 0.1, which rounds to tens.
            decimal multi = (decimal)Math.Pow( 10, pocetDesetinnychMist );
            decimal pom = decimal.Floor( ( co * multi ) + new decimal( 5e-1 ) );
            decimal cislo = pom / multi;
            return cislo;
        }

        /// <summary>
        /// info o natavení kultury informací
        /// </summary>
        public static NumberFormatInfo nfi = null;

        private static string _znackaOddelovace = "";
        private static string _znackaOddelovaceNahrada = "";

        private static string _znackaOddelovaceTis = "";
        private static string _znackaOddelovaceTisNahrada = "";

        private static void NastavOddelovace()
        {
            // Separators are read only once, from the culture active on the first failed
            // conversion. A later change of thread culture does not affect them unless nfi is set
            // back to null.
            if( nfi == null )
            {
                CultureInfo ci = new CultureInfo( Thread.CurrentThread.CurrentCulture.Name, false );
                nfi = ci.NumberFormat;

                _znackaOddelovace = nfi.NumberDecimalSeparator;
                // The replacement is whichever of "," and "." is not the local decimal separator,
                // so both forms of input end up with the local one.
                _znackaOddelovaceNahrada = _znackaOddelovace == "," ? "." : ",";

                _znackaOddelovaceTis = nfi.NumberGroupSeparator;
                // Spaces are treated as typed thousands separators and swapped for the culture's
                // group separator, which Convert.ChangeType then accepts.
                _znackaOddelovaceTisNahrada = " ";
            }
        }
        
        /// <summary>
        /// info-true, pokud se jedná o číslo, nikoliv string
        /// </summary>
        /// <param name="typ"></param>
        /// <returns></returns>
        private static bool JdeOCislo( Type typ )
        {
            // Every type other than object, char, string, bool and DateTime counts as numeric,
            // including enums.
            if( typ != typeof( object ) && typ != typeof( char ) && typ != typeof( string ) && typ != typeof( bool ) && typ != typeof( DateTime ) )
            {
                return true;
            }

            return false;
        }

        private static object ZmenOddelovac( object vstup )
        {
            try
            {
                return Convert.ToDouble( vstup );
            }
            catch
            {
                NastavOddelovace();

                //přepíše systémový oddělovač a nahradí jej oddělovačem systému (.,)
                return vstup.ToString().Replace( 
                    _znackaOddelovaceTisNahrada, 
                    _znackaOddelovaceTis ).Replace( _znackaOddelovaceNahrada, _znackaOddelovace );
            }
        }

        public static object VratDefaultMistoNull( object vstup, System.Type typ )
        {
            if( vstup == System.DBNull.Value || vstup == null )
            {
                if( typ == typeof( bool ) )
                {
                    vstup = false;
                }
                else if( typ == typeof( DateTime ) )
                {
                    vstup = DateTime.MinValue;
                }
                else
                {
                    if( !JdeOCislo( typ ) )
                    {
                        vstup = "";
                    }
                    else
                    {
                        // This is a boxed int 0, and Convert.ChangeType later turns it into the
                        // requested numeric type.
                        vstup = 0;
                    }
                }
            }
            else
            {
                // A blank or whitespace-only string for a numeric type is treated as zero instead
                // of failing in the conversion.
                if( vstup.GetType() == typeof( string ) && vstup.ToString().Trim() == string.Empty && JdeOCislo( typ ) )
                {
                    // je to cislo a prazdny string
                    vstup = 0;
                }
            }
            return vstup;
        }
                
        /// <summary>
        /// This replaces null or DBNull with a default, normalizes separators for numeric types,
        /// then converts. Text that still cannot be parsed makes Convert.ChangeType throw.
        /// </summary>
        public static object ConvertujAUprav( object vstup, System.Type typ )
        {
            vstup = VratDefaultMistoNull( vstup, typ );

            if( JdeOCislo( typ ) )
            {
                vstup = ZmenOddelovac( vstup );
            }

            vstup = Convert.ChangeType( vstup, typ );
            return vstup;
        }
    }
}
