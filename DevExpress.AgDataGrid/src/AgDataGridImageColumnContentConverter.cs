/*
 * Value converter for image columns that turns a cell value into a BitmapImage, decoding a byte
 * array or loading from a URI string depending on SourceKind; any other pairing of kind and value
 * yields null.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;
namespace DevExpress.AgDataGrid {
    public class AgDataGridImageColumnContentConverter : IValueConverter {
        public ImageSourceKind SourceKind { get; set; }
        public AgDataGridImageColumnContentConverter() {
        }
        public AgDataGridImageColumnContentConverter(ImageSourceKind sourceKind) {
            SourceKind = sourceKind;
        }
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            if(SourceKind == ImageSourceKind.Binary && value is byte[]) {
                BitmapImage image = new BitmapImage();
                image.SetSource(new MemoryStream((byte[])value));
                return image;
            }
            if(SourceKind == ImageSourceKind.Uri && value is string) {
                // The single-argument Uri constructor needs an absolute URI; a relative string
                // throws UriFormatException.
                return new BitmapImage(new Uri(value as string));
            }
            return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            // Converting back is not supported, so bindings using this converter work one way
            // only.
            throw new NotImplementedException();
        }
        #endregion
    }

}
