/*
 * Shows the Name of the EntityDataType passed as the converter parameter. The bound value only
 * decides whether a name is shown: if it or the parameter is null, an empty string is returned.
 * ConvertBack returns its input unchanged.
 */
using System;
using System.Windows.Data;
using EVTARIA.BPMN.Web.EntityDataModel;

namespace EVTARIA.BPMN.Define.Converter
{
    public class DataTypeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null || parameter == null)
            {
                return string.Empty;
            }
            // A parameter that is not an EntityDataType throws InvalidCastException.
            return ((EntityDataType)parameter).Name;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
