using System;
using System.Globalization;
using UnityEngine;

namespace Ixberex
{
    public static class Helper
    {
        /// <summary>
        /// Unix time in seconds.
        /// </summary>
        public static long GetCurrentTimeSecond()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        /// <summary>
        /// "true" (any case) or "1" give true.
        /// </summary>
        public static bool String2Bool(string value)
        {
            return value == "1" || string.Equals(value, "true", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Parses "x,y,z"; missing parts are 0.
        /// </summary>
        public static Vector3 String2Vector3(string value)
        {
            var v = ParseFloats(value, 3);
            return new Vector3(v[0], v[1], v[2]);
        }

        /// <summary>
        /// Parses "x,y"; missing parts are 0.
        /// </summary>
        public static Vector2 String2Vector2(this string value)
        {
            var v = ParseFloats(value, 2);
            return new Vector2(v[0], v[1]);
        }

        private static float[] ParseFloats(string value, int count)
        {
            var result = new float[count];
            var parts = value.Split(',');
            for (int i = 0; i < count && i < parts.Length; i++)
            {
                result[i] = float.Parse(parts[i], CultureInfo.InvariantCulture);
            }
            return result;
        }
    }

    public static class TimeHelper
    {
        public static bool IsToday(DateTime time)
        {
            return time.Date == DateTime.Now.Date;
        }

        public static bool IsYesterday(DateTime time)
        {
            return time.Date == DateTime.Now.Date.AddDays(-1);
        }

        /// <summary>
        /// Whole seconds since the DateTime ticks in timeString; 0 when it is empty.
        /// </summary>
        public static long PassSecond(string timeString)
        {
            if (string.IsNullOrEmpty(timeString))
            {
                return 0;
            }
            return (DateTime.Now.Ticks - long.Parse(timeString)) / TimeSpan.TicksPerSecond;
        }
    }

    public static class DateFormatHelper
    {
        /// <summary>
        /// At most the two largest units, days first: 90061 gives "1d1h", 299 gives "4m59s".
        /// </summary>
        public static string FormatMaxUnitDayOutTwo(long seconds)
        {
            var values = new long[] { seconds / 86400, seconds / 3600 % 24, seconds / 60 % 60, seconds % 60 };
            var units = new string[] { "d", "h", "m", "s" };
            int first = 0;
            while (first < 3 && values[first] == 0)
            {
                first++;
            }
            var text = values[first] + units[first];
            return first < 3 ? text + values[first + 1] + units[first + 1] : text;
        }
    }
}
