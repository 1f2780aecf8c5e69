// Stand-in for GifImageLib's GifImage: an image element playing an animated GIF. WPF decodes GIFs
// itself, so this is an Image showing the GIF's first frame; AutoPlay/Stop only record the state.
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace GifImageLib
{
    public class GifImage : Image
    {
        public GifImage()
        {
            Stretch = System.Windows.Media.Stretch.None;
        }

        public GifImage(Uri uri) : this()
        {
            Source = new BitmapImage(uri);
        }

        public bool AutoPlay { get; set; }

        public bool IsPlaying { get { return AutoPlay; } }

        public void Start()
        {
            AutoPlay = true;
        }

        public void Stop()
        {
            AutoPlay = false;
        }
    }
}
