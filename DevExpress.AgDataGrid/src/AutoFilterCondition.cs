/*
 * Lists auto-filter match conditions; Starts shares value zero with Default, so they compare
 * equal.
 */
namespace DevExpress.AgDataGrid
{
    public enum AutoFilterCondition
    {
        Default,
        Like,
        Equals,
        Contains,
        Starts = Default
    }
}
