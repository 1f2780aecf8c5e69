/*
 * Converts between strings and typed values for bindings: bit values are read as "True" or
 * "False", and dates and times are parsed from text and written back with ToString. The date and
 * time converters pass null through in both directions. TimeStrConverter also moves years before
 * 2000 forward when writing back.
 */
using System;
using System.Windows.Data;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define.Converter
{
    public class BitStrConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The comparison is case-sensitive, so "true" converts to false, as does null. A value
            // that is not a string throws InvalidCastException.
            return value != null && (string)value == "True";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The unboxing cast throws if the value is null or not a bool.
            if (!((bool)value)) return "False";
            return "True";
        }
    }

    public class DateStrConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            // DateTime.Parse uses the current thread culture, not the culture argument, and throws
            // FormatException on text it cannot read.
            return DateTime.Parse((string)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            return ((DateTime)value).ToString();
        }

        #endregion
    }

    public class TimeStrConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            return DateTime.Parse((string)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null) return null;
            DateTime result = (DateTime)value;
            // Years before 2000 get 1000 added, e.g. 1900 becomes 2900 and 0001 becomes 1001;
            // other dates are written back unchanged.
            if (result.Year < 2000)
            {
                result = result.AddYears(1000);
            }
            return result.ToString();
        }

        #endregion
    }

}
