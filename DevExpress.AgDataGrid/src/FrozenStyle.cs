/*
 * Says whether a column is unfrozen, or frozen to the left or right side.
 */
namespace DevExpress.AgDataGrid
{
    public enum FrozenStyle
    {
        None,
        Left,
        Right
    }   

}
