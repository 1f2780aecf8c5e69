/*
 * Lists image source kinds; Binary is an alias that shares Data's zero value.
 */
namespace DevExpress.AgDataGrid
{
    public enum ImageSourceKind
    {
        Data,
        Uri,
        Binary = Data
    }
}
