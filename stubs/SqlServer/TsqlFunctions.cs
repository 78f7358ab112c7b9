// Stand-in for SQL Server (built-in T-SQL functions): no SQL Server can be had here, so this provider runs T-SQL on SQLite.
using System;
using System.Globalization;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>SQLite functions that behave like the T-SQL operators and functions SQLite lacks.</summary>
    internal static class TsqlFunctions
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public static void Register(SqliteConnection connection)
        {
            connection.CreateFunction<Object, Object, Object>("tsql_add", Add, true);
            connection.CreateFunction<Object, Object, Object, Object>("tsql_datediff", DateDiff, true);
            connection.CreateFunction<Object, Object, Object>("tsql_right", Right, true);
            connection.CreateFunction<Object, Object, Object, Object>("tsql_charindex", CharIndex, true);
            connection.CreateFunction<Object, Object, Object, Object>("tsql_varchar", ToVarchar, true);
            connection.CreateFunction<Object, Object, Object>("tsql_datetime", ToDateTime, true);
        }

        private static Boolean IsNull(Object value) => value == null || value is DBNull;

        private static Boolean IsNumber(Object value) => value is Int64 || value is Double;

        private static Object ParseNumber(String text)
        {
            text = text.Trim();
            if (Int64.TryParse(text, NumberStyles.Integer, Inv, out Int64 l)) return l;
            if (Double.TryParse(text, NumberStyles.Float, Inv, out Double d)) return d;
            return null;
        }

        /// <summary>T-SQL '+': numbers add, strings concatenate, a string meeting a number is converted to a number
        /// when it is one (as SQL Server converts varchar to the numeric type), else concatenated; NULL propagates.</summary>
        public static Object Add(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return DBNull.Value;
            if (IsNumber(a) != IsNumber(b))
            {
                Object number = ParseNumber(Convert.ToString(IsNumber(a) ? b : a, Inv));
                // A string that is not a number is concatenated here, whereas SQL Server raises a
                // conversion error when such a varchar meets a numeric operand.
                if (number != null)
                {
                    a = IsNumber(a) ? a : number;
                    b = IsNumber(b) ? b : number;
                }
            }
            if (IsNumber(a) && IsNumber(b))
            {
                // An Int64 sum that overflows wraps around here, whereas SQL Server raises an
                // arithmetic overflow error.
                if (a is Int64 x && b is Int64 y) return x + y;
                return Convert.ToDouble(a, Inv) + Convert.ToDouble(b, Inv);
            }
            return Text(a) + Text(b);
        }

        private static String Text(Object value)
        {
            if (value is Double d) return d.ToString("0.############", Inv);
            if (value is Byte[] bytes) return System.Text.Encoding.UTF8.GetString(bytes);
            return Convert.ToString(value, Inv);
        }

        /// <summary>Reads a yyyyMMdd string or number, or any date/time text, as a date.</summary>
        public static DateTime? ParseDate(Object value)
        {
            if (IsNull(value)) return null;
            String text = Text(value).Trim();
            if (text.Length == 0) return new DateTime(1900, 1, 1);
            String[] formats = { "yyyyMMdd", "yyyyMMddHHmmss", "yyyyMMdd HH:mm:ss", "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-ddTHH:mm:ss.FFFFFFF", "yyyy-MM-dd" };
            if (DateTime.TryParseExact(text, formats, Inv, DateTimeStyles.None, out DateTime date) || DateTime.TryParse(text, Inv, DateTimeStyles.None, out date))
                return date;
            throw new SqlServerException("Conversion failed when converting date and/or time from character string.");
        }

        /// <summary>DATEDIFF(part, a, b): the number of part boundaries crossed from a to b.</summary>
        public static Object DateDiff(Object part, Object start, Object end)
        {
            DateTime? a = ParseDate(start);
            DateTime? b = ParseDate(end);
            if (a == null || b == null) return DBNull.Value;
            DateTime x = a.Value;
            DateTime y = b.Value;
            switch (Convert.ToString(part, Inv).ToLowerInvariant())
            {
                case "year": case "yy": case "yyyy": return (Int64)(y.Year - x.Year);
                case "quarter": case "qq": case "q": return (Int64)((y.Year - x.Year) * 4 + (y.Month - 1) / 3 - (x.Month - 1) / 3);
                case "month": case "mm": case "m": return (Int64)((y.Year - x.Year) * 12 + y.Month - x.Month);
                case "day": case "dd": case "d": case "dayofyear": case "dy": case "y": return Diff(x, y, TimeSpan.TicksPerDay);
                case "week": case "wk": case "ww":
                    return (Int64)((y.Date.AddDays(-(Int32)y.DayOfWeek) - x.Date.AddDays(-(Int32)x.DayOfWeek)).TotalDays / 7);
                case "hour": case "hh": return Diff(x, y, TimeSpan.TicksPerHour);
                case "minute": case "mi": case "n": return Diff(x, y, TimeSpan.TicksPerMinute);
                case "second": case "ss": case "s": return Diff(x, y, TimeSpan.TicksPerSecond);
                default: throw new SqlServerException("'" + part + "' is not a recognized datediff option.");
            }
        }

        /// <summary>
        /// Any count fits in the Int64 returned here, whereas SQL Server's DATEDIFF returns int and
        /// raises an overflow error when the count exceeds that range.
        /// </summary>
        private static Int64 Diff(DateTime x, DateTime y, Int64 unit) => y.Ticks / unit - x.Ticks / unit;

        public static Object Right(Object value, Object count)
        {
            if (IsNull(value) || IsNull(count)) return DBNull.Value;
            String text = Text(value);
            // A negative count gives an empty string here, whereas SQL Server's RIGHT raises an
            // invalid length error.
            Int32 n = Math.Max(0, Convert.ToInt32(count, Inv));
            return n >= text.Length ? text : text.Substring(text.Length - n);
        }

        /// <summary>CHARINDEX(find, text, start): 1-based, case-insensitive, 0 when not found.</summary>
        public static Object CharIndex(Object find, Object value, Object start)
        {
            if (IsNull(find) || IsNull(value)) return DBNull.Value;
            String text = Text(value);
            Int32 from = IsNull(start) ? 0 : Math.Max(0, Convert.ToInt32(start, Inv) - 1);
            return from > text.Length ? 0L : (Int64)(text.IndexOf(Text(find), from, StringComparison.OrdinalIgnoreCase) + 1);
        }

        /// <summary>CONVERT/CAST to (n)(var)char(length) with an optional date style (112 yyyyMMdd, 120/121 ODBC, 23 yyyy-MM-dd).</summary>
        public static Object ToVarchar(Object value, Object length, Object style)
        {
            if (IsNull(value)) return DBNull.Value;
            String text = Text(value);
            if (!IsNull(style) && !IsNumber(value))
            {
                DateTime date = ParseDate(value).Value;
                switch (Convert.ToInt32(style, Inv))
                {
                    case 112: text = date.ToString("yyyyMMdd", Inv); break;
                    case 120: text = date.ToString("yyyy-MM-dd HH:mm:ss", Inv); break;
                    case 121: text = date.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv); break;
                    case 23: text = date.ToString("yyyy-MM-dd", Inv); break;
                }
            }
            Int32 max = IsNull(length) ? 30 : Convert.ToInt32(length, Inv);
            return max >= 0 && text.Length > max ? text.Substring(0, max) : text;
        }

        /// <summary>CONVERT/CAST to datetime (kind 'datetime') or date (kind 'date'), kept as ISO text.</summary>
        public static Object ToDateTime(Object value, Object kind)
        {
            DateTime? date = ParseDate(value);
            if (date == null) return DBNull.Value;
            return String.Equals(Convert.ToString(kind, Inv), "date", StringComparison.OrdinalIgnoreCase)
                ? date.Value.ToString("yyyy-MM-dd", Inv)
                : date.Value.ToString("yyyy-MM-dd HH:mm:ss.fff", Inv);
        }
    }
}
