// Stand-in for GifImageLib's GifImage: an image element showing a GIF; WPF decodes GIFs itself, so
// this is an Image of the GIF's first frame.
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace GifImageLib
{
    public class GifImage : Image
    {
        public GifImage(Uri uri)
        {
            Source = new BitmapImage(uri);
            Stretch = System.Windows.Media.Stretch.None;
        }
    }
}
