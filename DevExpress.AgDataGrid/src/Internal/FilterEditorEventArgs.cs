using DevExpress.Xpf.Editors.Filtering;

namespace DevExpress.AgDataGrid.Internal {
}
