// Stand-in for Silverlight's BitmapSource.SetSource(Stream), which WPF lacks: a bitmap image
// decodes the stream at once (WPF sets a BitmapImage's source between BeginInit and EndInit). In
// namespace System, as callers name BitmapImage by its full name without importing its namespace.
using System.IO;
using System.Windows.Media.Imaging;

namespace System
{
    public static class SilverlightBitmapSource
    {
        extension(BitmapSource source)
        {
            public void SetSource(Stream stream)
            {
                BitmapImage image = source as BitmapImage;
                if (image == null || stream == null) return;
                image.BeginInit();
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
            }
        }
    }
}
