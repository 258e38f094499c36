using System;

namespace Aldemex.Dms.DataLayer
{
    static class DataHelper
    {
        #region Read data from database

        /// <summary>
        /// Convierte el valor leído de base de datos a string
        /// </summary>
        /// <param name="value">valor devuelto por el datareader</param>
        /// <returns>si el valor es null retorna null, en caso contrario el valor representado por string</returns>
        public static string ValueToString(object value)
        {
            // Only DBNull becomes null; a plain null reference passed in would make the ToString
            // call throw NullReferenceException.
            if (value == DBNull.Value)
                return null;

            return value.ToString();
        }
    
        /// <summary>
        /// Convierte el valor leído de base de datos a DateTime?
        /// </summary>
        /// <param name="value">valor devuelto por el datareader</param>
        /// <returns>si el valor es null retorna null, en caso contrario el valor en DateTime?</returns>
        public static DateTime? ValueToDateTime(object value)
        {
            // The type test means database null, and any value of another type such as a string,
            // yields null rather than throwing.
            return (value is DateTime) ? (DateTime?)value : null;
        }

        /// <summary>
        /// Convierte el valor leído de base de datos a int?
        /// </summary>
        /// <param name="value">valor devuelto por el datareader</param>
        /// <returns>si el valor es null retorna null, en caso contrario el valor en int?</returns>
        public static int? ValueToInt32(object value)
        {
            // Only a boxed int matches, so a smallint, bigint or tinyint column yields null even
            // when it holds a value.
            return (value is int) ? (int?)value : null;
        }

        /// <summary>
        /// Convierte el valor leído de base de datos a byte?
        /// </summary>
        /// <param name="value">valor devuelto por el datareader</param>
        /// <returns>si el valor es null retorna null, en caso contrario el valor en byte?</returns>
        public static byte? ValueToByte(object value)
        {
            // Only a boxed byte matches; other integer widths also yield null.
            return (value is byte) ? (byte?)value : null;
        }

        /// <summary>
        /// Convierte el valor leído de base de datos a bool?
        /// </summary>
        /// <param name="value">valor devuelto por el datareader</param>
        /// <returns>si el valor es null retorna null, en caso contrario el valor en bool?</returns>
        public static bool? ValueToBool(object value)
        {
            return (value is bool) ? (bool?)value : null;
        }

        /// <summary>
        /// Convierte el valor leído de base de datos a Guid
        /// </summary>
        /// <param name="value">valor devuelto por el datareader</param>
        /// <returns>si el valor es null retorna Guid.Empty, en caso contrario el valor en Guid</returns>
        public static Guid ValueToGuid(object value)
        {
            // Database null maps to Guid.Empty, and GuidToValue maps Guid.Empty back to database
            // null, so the pair round-trips; any other non-Guid value makes the cast throw
            // InvalidCastException.
            return (value == DBNull.Value) ? Guid.Empty : (Guid)value;
        }

        /// <summary>
        /// Convierte el valor leído de base de datos a double?
        /// </summary>
        /// <param name="value">valor devuelto por el datareader</param>
        /// <returns>si el valor es null retorna null, en caso contrario el valor en double?</returns>
        public static double? ValueToDouble(object value)
        {
            // A float column arrives as a boxed single rather than double and yields null here.
            return (value is double) ? (double?)value : null;
        }

        /// <summary>
        /// Convierte el valor leído de base de datos a decimal?
        /// </summary>
        /// <param name="value">valor devuelto por el datareader</param>
        /// <returns>si el valor es null retorna null, en caso contrario el valor en decimal?</returns>
        public static decimal? ValueToDecimal(object value)
        {
            return (value is decimal) ? (decimal?)value : null;
        }

        #endregion

        #region Parameters to stored procedures

        /// <summary>
        /// Convierte un string en un valor
        /// </summary>
        /// <param name="s">cadena a convertir</param>
        /// <returns>si la cadena es null retorna DBNull.Value, en caso contrario la cadena convertida en valor</returns>
        public static object StringToValue(string s)
        {
            object value = s;

            // An empty string is kept as a value here, unlike in WhereStringToValue, which also
            // turns an empty string into database null.
            if (s == null)
            {
                value = DBNull.Value;
            }

            return value;
        }

        /// <summary>
        /// Convierte un DateTime? en un valor
        /// </summary>
        /// <param name="dt">DateTime? a convertir</param>
        /// <returns>si el DateTime? es null retorna DBNull.Value, en caso contrario el DateTime convertido en valor</returns>
        public static object DateTimeToValue(DateTime? dt)
        {
            // The value is unwrapped so the parameter receives a boxed DateTime rather than a
            // nullable.
            return (dt != null) ? (object)dt.GetValueOrDefault() : DBNull.Value;
        }

        /// <summary>
        /// Convierte un int? en un valor
        /// </summary>
        /// <param name="i">int? a convertir</param>
        /// <returns>si el int? es null retorna DBNull.Value, en caso contrario el int? convertido en valor</returns>
        public static object Int32ToValue(int? i)
        {
            return (i != null) ? (object)i.GetValueOrDefault() : DBNull.Value;
        }

        /// <summary>
        /// Convierte un byte? en un valor
        /// </summary>
        /// <param name="b">byte? a convertir</param>
        /// <returns>si el byte? es null retorna DBNull.Value, en caso contrario el byte? convertido en valor</returns>
        public static object ByteToValue(byte? b)
        {
            return (b != null) ? (object)b.GetValueOrDefault() : DBNull.Value;
        }

        /// <summary>
        /// Convierte un Guid en un valor
        /// </summary>
        /// <param name="guid">Guid a convertir</param>
        /// <returns>si el Guid es Guid.Empty retorna DBNull.Value, en caso contrario el Guid convertido en valor</returns>
        public static object GuidToValue(Guid guid)
        {
            // Guid.Empty is the "no value" marker here, so it can never be sent to a stored
            // procedure as a real identifier.
            return guid.Equals(Guid.Empty) ? DBNull.Value : (object)guid;
        }

        /// <summary>
        /// Convierte un double? en un valor
        /// </summary>
        /// <param name="d">double? a convertir</param>
        /// <returns>si el double? es null retorna DBNull.Value, en caso contrario el double? convertido en valor</returns>
        public static object DoubleToValue(double? d)
        {
            // The parameter type is double?, so the value sent is a boxed double.
            return (d != null) ? (object)d.GetValueOrDefault() : DBNull.Value;
        }

        /// <summary>
        /// Convierte un decimal? en un valor
        /// </summary>
        /// <param name="d">decimal? a convertir</param>
        /// <returns>si el decimal? es null retorna DBNull.Value, en caso contrario el decimal? convertido en valor</returns>
        public static object DecimalToValue(decimal? d)
        {
            // The parameter type is decimal?, so the value sent is a boxed decimal.
            return (d != null) ? (object)d.GetValueOrDefault() : DBNull.Value;
        }

        #endregion

        #region Special cases

        /// <summary>
        /// Convierte un string en un valor para parámetros WhereString
        /// </summary>
        /// <param name="whereString">string a convertir en valor</param>
        /// <returns>si el string es null o está vacío retorna DBNull.Value, en caso contrario el string convertido en valor</returns>
        public static object WhereStringToValue(string whereString)
        {
            // Both null and empty strings become database null, so an empty filter reaches the
            // procedure the same way as a missing one.
            return !string.IsNullOrEmpty(whereString) ? (object)whereString : DBNull.Value;
        }

        /// <summary>
        /// Convierte una lectura de un tipo binary en una cadena.
        /// </summary>
        /// <param name="array">Lectura realizada por el dataReader del tipo binary</param>
        /// <returns>Si el binary es nulo retorna null. En caso contrario, el binary transformado en string</returns>
        public static string ByteArrayToString(object array)
        {
            // A database null yields null, while any non-null value that is not a byte[] throws
            // ArgumentException, so callers must only pass binary columns.
            if (array == DBNull.Value)
            {
                return null;
            }

            byte[] bArray = array as byte[];

            if (bArray != null)
            {
                // BitConverter gives uppercase pairs joined by dashes, so bytes 0x0A 0xFF become
                // "0A-FF" and then "0AFF" after the dashes are removed; an empty array gives an
                // empty string.
                string hashWithCaseLess = BitConverter.ToString(bArray);
                return hashWithCaseLess.Replace("-", string.Empty);
            }

            throw new ArgumentException("Parameter array must be byte[]", "array");
        }

        #endregion
    }
}
