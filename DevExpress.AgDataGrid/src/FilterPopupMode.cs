/*
 * Lists filter popup modes; List is an alias sharing RegularList's zero value.
 */
namespace DevExpress.AgDataGrid
{
    public enum FilterPopupMode
    {
        RegularList,
        CheckedList,
        List = RegularList
    }
}
