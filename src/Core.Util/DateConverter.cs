/*
 * Converts between DateTime values and the compact digit strings used for database dates, through
 * one shared instance created on first access. Both writers format with the invariant culture, so
 * the digits never depend on the host's locale. The reader accepts the 8-digit and 12-digit forms.
 */
using System;
using System.Globalization;

namespace SoldeVex.PriveBex.Core.Util
{
    public class DateConverter
    {
        #region variable

        private static DateConverter instance = null;

        public static DateConverter Instance
        {
            get
            {
                if (instance == null)
                    instance = new DateConverter();
                return instance;
            }
        }

        #endregion

        #region convert

        public String DatetimeToDateStrDB8(DateTime date)
        {
            return date.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
        }

        public String DatetimeToDateStrDB14(DateTime date)
        {
            return date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads yyyyMMdd or yyyyMMddHHmm; the hour 2400 is 00:00 of the next day.
        /// </summary>
        public DateTime DateStrDB8ToDatetime(String date)
        {
            // Example: "202403152400" takes the date part 20240315 and adds one day, giving
            // 2024-03-16 00:00. ParseExact would reject hour 24, so this case must be handled
            // before the general parse.
            if (date.Length == 12 && date.Substring(8, 4) == "2400")
                return DateTime.ParseExact(date.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture).AddDays(1);
            return DateTime.ParseExact(date, new String[] { "yyyyMMdd", "yyyyMMddHHmm" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        #endregion
    }
}
