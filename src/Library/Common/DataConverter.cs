using System;

namespace EvreTix.Common
{
    /// <summary>
    /// Conversions that give 0, or the default date, for empty or non-numeric input.
    /// </summary>
    public static class DataConverter
    {
        public static int CLng(object input)
        {
            int value;
            int.TryParse(Convert.ToString(input), out value);
            return value;
        }

        public static double CDouble(object input)
        {
            double value;
            double.TryParse(Convert.ToString(input), out value);
            return value;
        }

        public static DateTime CDate(object input)
        {
            DateTime value;
            DateTime.TryParse(Convert.ToString(input), out value);
            return value;
        }
    }
}
