/*
 * Builds a horizontal LinearGradientBrush that paints a colored band between two white edges. The
 * cell value sets the edge width and the converter parameter sets the band color.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows;
namespace DevExpress.AgDataGrid {
    public class DoubleLineConverter : IValueConverter {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            Color color = Colors.Black;
            string paramString = parameter as string;
            if(paramString != null) {
                // Reads the hex pairs at characters 1-2, 3-4, 5-6 and 7-8 as alpha, red, green and
                // blue; the first character is skipped.
                color = Color.FromArgb(Parse(paramString, 0), Parse(paramString, 1), Parse(paramString, 2), Parse(paramString, 3));
            }
            double lineWidth = 3.0;
            // A value that is not a double, such as an int, keeps the 3.0 default.
            if(value is double) {
                lineWidth = (double)value;
            }
            LinearGradientBrush brush = new LinearGradientBrush();
            // Zero width returns a brush with no stops instead of dividing by zero below.
            if(lineWidth == 0) return brush;
            // For width 4 this is 0.25: white from 1 to 0.75, the color from 0.749 to 0.251, then
            // white from 0.25 to 0. The 0.001 gaps make the edges hard.
            double virticalHeight = 1 / lineWidth;
            brush.StartPoint = new Point(1, 0.5);
            brush.EndPoint = new Point(0, 0.5);
            brush.GradientStops.Add(Stop(Colors.White, 1));
            brush.GradientStops.Add(Stop(Colors.White, 1 - virticalHeight));
            brush.GradientStops.Add(Stop(color, 1 - virticalHeight - 0.001));
            brush.GradientStops.Add(Stop(color, virticalHeight + 0.001));
            brush.GradientStops.Add(Stop(Colors.White, virticalHeight));
            brush.GradientStops.Add(Stop(Colors.White, 0));
            return brush;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
        GradientStop Stop(Color c, double offset) {
            return new GradientStop() { Color = c, Offset = offset };
        }
        byte Parse(string s, int index) {
            return byte.Parse(s.Substring(index * 2 + 1, 2), NumberStyles.AllowHexSpecifier | NumberStyles.HexNumber);
        }
        #endregion
    }
}
