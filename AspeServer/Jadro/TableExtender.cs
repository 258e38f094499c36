/*
 * Enriches a DataTable in place and converts between database cell values and CLR types.
 * TableExtender adds one column and fills each live row with a value fetched from another table,
 * matching the row's code through AspeTabulky.VratHodnotu. Its two methods differ only in how they
 * name the added column. DataHelper works in both directions: ValueToX turns a boxed cell value
 * into a nullable CLR value, and XToValue turns a missing value back into DBNull.Value before
 * storing.
 */
using System;
using System.Linq;
using System.Data;



namespace AspeServer.Jadro {
    /// <summary>
    /// Adds lookup columns to a DataTable: for each row, the value in ColName is used as a code to
    /// fetch one column from another table through AspeTabulky.VratHodnotu.
    /// </summary>
    public class TableExtender {
        //---------------------------------------------------------------------
        // Pridani odpovidaji hodnoty tabulky
        //---------------------------------------------------------------------
        public static void PridejOdpovidajiSloupecTabulky(DataTable dt, string ColName,
                                                          string LookTableName, string LookColName,
                                                          Type NewColType) {
            // The name joins table and column with a dot, e.g. table "kraj" and column "nazev"
            // give "kraj.nazev". A second call with the same pair reuses that column and
            // overwrites only the rows whose lookup returns a value.
            string NewColName = LookTableName + "." + LookColName;
            if (!dt.Columns.Contains(NewColName)) {
                dt.Columns.Add(NewColName, NewColType);
            }
            foreach (DataRow row in dt.Rows ) {
                // Deleted rows are skipped because reading a field of a deleted DataRow throws.
                if (row.RowState == DataRowState.Deleted) continue;
                if (row[ColName] != DBNull.Value) {
                    // The cell's ToString text is placed unquoted after "kod=", so code 5 gives
                    // the filter "kod=5".
                    string sSQLFilter = String.Format("kod={0}", row[ColName]);
                    object o = AspeTabulky.VratHodnotu(LookColName, LookTableName, sSQLFilter);
                    // When the lookup yields null or DBNull, the row is left untouched, so the
                    // cell keeps DBNull if the column is new, or its earlier value otherwise.
                    if (o != DBNull.Value && o != null) {
                        row[NewColName] = o;
                    }
                }
            }
        }
        //---------------------------------------------------------------------
        // Pridani odpovidaji hodnoty tabulky 2
        //---------------------------------------------------------------------
        public static void PridejOdpovidajiSloupecTabulky2(DataTable dt, string ColName,
                                                          string LookTableName, string LookColName,
                                                          Type NewColType) {
            // The name also carries the source column, e.g. "okres", "kraj", "nazev" give
            // "okres-kraj-nazev". Two source columns that look up the same table therefore get
            // separate columns.
            string NewColName = ColName + "-" + LookTableName + "-" + LookColName;
            if (!dt.Columns.Contains(NewColName)) {
                dt.Columns.Add(NewColName, NewColType);
            }
            foreach (DataRow row in dt.Rows ) {
                // Same skip of deleted rows as the first method, written as a nested block instead
                // of continue.
                if (row.RowState != DataRowState.Deleted) {
                    if (row[ColName] != DBNull.Value) {
                        string sSQLFilter = String.Format("kod={0}", row[ColName]);
                        object o = AspeTabulky.VratHodnotu(LookColName, LookTableName, sSQLFilter);
                        if (o != DBNull.Value && o != null) {
                            row[NewColName] = o;
                        }
                    }
                }
            }
        }
    }
    //-------------------------------------------------------------------------
    // Helper methods for data layer
    //-------------------------------------------------------------------------
    internal static class DataHelper {
        # region Value convertors
        //---------------------------------------------------------------------
        public static string ValueToString(object value) {
            // DBNull maps to null; any other value maps to its ToString text.
            string v = null;
            if (value != DBNull.Value) {
                v = value.ToString();
            }
            return v;
        }
        //---------------------------------------------------------------------
        public static DateTime? ValueToDateTime(object value) {
            DateTime? dt = null;
            // Only an exact boxed DateTime matches, so DBNull, null or a date held as a string all
            // give null, with no parsing.
            if (value is DateTime) {
                dt = (DateTime)value;
            }
            return dt;
        }
        //---------------------------------------------------------------------
        public static int? ValueToInt32(object value) {
            int? i = null;
            // The pattern matches a boxed int only; a boxed long or short, e.g. from a wider
            // integer column, yields null rather than being converted.
            if (value is int) {
                i = (int)value;
            }
            return i;
        }
        //---------------------------------------------------------------------
        public static byte? ValueToByte(object value) {
            byte? b = null;
            if (value is byte) {
                b = (byte)value;
            }
            return b;
        }
        //---------------------------------------------------------------------
        public static bool? ValueToBool(object value) {
            bool? b = null;
            if (value is bool) {
                b = (bool)value;
            }
            return b;
        }
        //---------------------------------------------------------------------
        public static Guid ValueToGuid(object value) {
            // DBNull maps to Guid.Empty, the value GuidToValue turns back into DBNull. Any other
            // non-Guid value throws InvalidCastException at the cast.
            Guid guid = Guid.Empty;
            if (value != DBNull.Value) {
                guid = (Guid)value;
            }
            return guid;
        }
        //---------------------------------------------------------------------
        public static double? ValueToDouble(object value) {
            double? retVal = null;
            // A boxed float or decimal does not match and gives null.
            if (value is double) {
                retVal = (double)value;
            }
            return retVal;
        }
        //---------------------------------------------------------------------
        public static decimal? ValueToDecimal(object value) {
            decimal? retVal = null;
            if (value is decimal) {
                retVal = (decimal)value;
            }
            return retVal;
        }
        //---------------------------------------------------------------------
        public static Object StringToValue(string s) {
            // null becomes DBNull.Value, while an empty string is kept as it is, unlike
            // WhereStringToValue.
            Object returnValue = s;
            if (s == null) {
                returnValue = DBNull.Value;
            }
            return returnValue;
        }
        //---------------------------------------------------------------------
        public static Object DateTimeToValue(DateTime? dt) {
            if (dt == null) {
                return DBNull.Value;
            }
            else {
                // The result is returned as a boxed DateTime.
                return (DateTime)dt;
            }
        }
        //---------------------------------------------------------------------
        public static Object Int32ToValue(int? i) {
            if (i == null) {
                return DBNull.Value;
            }
            else {
                return (int)i;
            }
        }
        //---------------------------------------------------------------------
        public static Object ByteToValue(byte? b) {
            if (b == null) {
                return DBNull.Value;
            }
            else {
                return (byte)b;
            }
        }
        //---------------------------------------------------------------------
        public static Object GuidToValue(Guid guid) {
            // Guid.Empty is written as DBNull, mirroring ValueToGuid so the two methods
            // round-trip.
            if (guid.Equals(Guid.Empty)) {
                return DBNull.Value;
            }
            else {
                return guid;
            }
        }
        //---------------------------------------------------------------------
        public static Object DoubleToValue(Double? d) {
            // The result starts as DBNull and is replaced only when the nullable holds a value.
            Object retVal = DBNull.Value;
            if (d != null) {
                retVal = (double)d;
            }
            return retVal;
        }
        //---------------------------------------------------------------------
        public static Object DecimalToValue(Decimal? d) {
            Object retVal = DBNull.Value;
            if (d != null) {
                retVal = (decimal)d;
            }
            return retVal;
        }
        //---------------------------------------------------------------------
        public static Object WhereStringToValue(string whereString) {
            // Both null and "" become DBNull.Value, so an empty filter is stored as missing rather
            // than as text.
            if (!string.IsNullOrEmpty(whereString)) {
                return whereString;
            }
            else {
                return DBNull.Value;
            }
        }
        //---------------------------------------------------------------------
        public static string ByteArrayToString(object array) {
            // DBNull maps to null before the type check, so it never reaches the exception below.
            if (array == DBNull.Value) { return null; }
            byte[] bytes = array as byte[];
            if (bytes != null) {
                // BitConverter yields uppercase hex pairs joined by dashes, e.g. bytes 0x0A, 0xFF
                // give "0A-FF", and removing the dashes gives "0AFF". An empty array gives "".
                return BitConverter.ToString(bytes).Replace("-", string.Empty);
            }
            else {
                // Any argument that is neither DBNull nor a byte array, null included, ends here.
                throw new ArgumentException("Parameter array must be byte[]", "array");
            }
        }
        # endregion Value convertors
    }
}
