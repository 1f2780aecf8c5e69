// Stand-in for what Silverlight's WriteableBitmap has and WPF's lacks: Pixels (the pixels as ARGB
// ints, row by row) and the bitmap of a rendered element (Silverlight's WriteableBitmap(UIElement,
// Transform) constructor, which C# can't add to WPF's type: callers name FromElement instead).
namespace System.Windows.Media.Imaging
{
    public static class SilverlightWriteableBitmap
    {
        extension(WriteableBitmap bitmap)
        {
            public int[] Pixels
            {
                get
                {
                    BitmapSource source = bitmap.Format == PixelFormats.Bgra32 ? (BitmapSource)bitmap : new FormatConvertedBitmap(bitmap, PixelFormats.Bgra32, null, 0);
                    int[] pixels = new int[bitmap.PixelWidth * bitmap.PixelHeight];
                    source.CopyPixels(pixels, bitmap.PixelWidth * 4, 0);
                    return pixels;
                }
            }
        }

        extension(WriteableBitmap)
        {
            /// <summary>The element as it is drawn, moved by the transform, at its rendered size.</summary>
            public static WriteableBitmap FromElement(UIElement element, Transform transform)
            {
                Size size = element.RenderSize;
                DrawingVisual visual = new DrawingVisual();
                using (DrawingContext dc = visual.RenderOpen())
                {
                    if (transform != null) dc.PushTransform(transform);
                    dc.DrawRectangle(new VisualBrush(element), null, new Rect(size));
                }
                RenderTargetBitmap target = new RenderTargetBitmap(Math.Max(1, (int)Math.Ceiling(size.Width)), Math.Max(1, (int)Math.Ceiling(size.Height)), 96, 96, PixelFormats.Pbgra32);
                target.Render(visual);
                return new WriteableBitmap(target);
            }
        }
    }
}
