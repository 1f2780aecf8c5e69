using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace EVTARIA.BPMN.Util
{
    /// <summary>
    /// A picture built pixel by pixel and written out as PNG (written
    /// from ElementToPNG, which copies a bitmap's pixels into it and saves GetStream's bytes).
    /// </summary>
    public class EditableImage
    {
        private readonly int _width;
        private readonly int _height;
        private readonly byte[] _pixels;

        public EditableImage(int width, int height)
        {
            _width = width;
            _height = height;
            _pixels = new byte[width * height * 4];
        }

        public int Width
        {
            get { return _width; }
        }

        public int Height
        {
            get { return _height; }
        }

        public void SetPixel(int col, int row, byte red, byte green, byte blue, byte alpha)
        {
            int i = (row * _width + col) * 4;
            _pixels[i] = blue;
            _pixels[i + 1] = green;
            _pixels[i + 2] = red;
            _pixels[i + 3] = alpha;
        }

        /// <summary>The picture as a PNG file, read from its start.</summary>
        public Stream GetStream()
        {
            BitmapSource bitmap = BitmapSource.Create(_width, _height, 96, 96, PixelFormats.Bgra32, null, _pixels, _width * 4);
            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));
            MemoryStream stream = new MemoryStream();
            encoder.Save(stream);
            stream.Position = 0;
            return stream;
        }
    }
}
