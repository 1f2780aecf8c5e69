/*
 * Stages tagged on selection notifications; Start is numbered last, at two, although it comes
 * first in a batch.
 */
namespace DevExpress.AgDataGrid {
    public enum SelectionProgress {
        Calculate,
        Finalize,
        Start
    }
}
