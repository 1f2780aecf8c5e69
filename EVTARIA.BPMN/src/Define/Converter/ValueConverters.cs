using System;
using System.Globalization;
using System.Windows.Data;

namespace EVTARIA.BPMN.Define.Converter
{
    /// <summary>
    /// A filter value held as text, edited in a date picker: "yyyy-MM-dd" both ways; empty text is
    /// no date.
    /// </summary>
    public class DateConverter2 : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime date;
            if (value == null || !DateTime.TryParse(value.ToString(), out date)) return null;
            return date;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            return ((DateTime)value).ToString("yyyy-MM-dd");
        }
    }

    /// <summary>
    /// A filter value held as text, edited in a time picker: "HH:mm" both ways; empty text is no
    /// time.
    /// </summary>
    public class TimeConverter2 : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            DateTime time;
            if (value == null || !DateTime.TryParse(value.ToString(), out time)) return null;
            return time;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            return ((DateTime)value).ToString("HH:mm");
        }
    }

    /// <summary>
    /// A filter value held as text, chosen by its number (a yes/no column's 1 or 0).
    /// </summary>
    public class IntConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            int i;
            if (value == null || !int.TryParse(value.ToString(), out i)) return null;
            return i;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? null : value.ToString();
        }
    }
}
