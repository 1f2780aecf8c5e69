/*
 * Lists how the horizontal scroll bar is sized: stretched, or clipped at a side.
 */
namespace DevExpress.AgDataGrid
{
    public enum HorizontalScrollBarSizeMode
    {
        Stretched,
        ClippedRight,
        ClippedLeft,
        Clipped
    }
}
