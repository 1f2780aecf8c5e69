/*
 * Hosts the list of column headers that are hidden from the grid and lets users drop headers onto
 * it. Headers are built into the StackPanel template part by a CustomizationFormHeadersBuilder,
 * which also receives a placeholder element created once per instance. As a drop target it accepts
 * only column headers whose column may appear here and is not already listed, and it hands
 * accepted drops to the column itself. Initialize forgets the cached template part so that the
 * part is looked up again.
 */
using System.Collections.ObjectModel;
using System.Windows.Controls;
using DevExpress.AgDataGrid.Internal;
using DevExpress.AgDataGrid.Localization;
using System.Windows;

namespace DevExpress.AgDataGrid {
    [System.Windows.TemplatePart(Name = ElementItemsContainerName, Type = typeof(ListBox))]
    public class AgDataGridColumnChooser : Control, IDropableObject {
        #region static
        const string ElementItemsContainerName = "itemsContainer";
        #endregion

        #region inner fields
        /// <summary>
        /// Created once in the constructor through the virtual CreateEmptyElement, so a subclass
        /// override runs before the subclass's own constructor body.
        /// </summary>
        object emptyElement;
        #endregion
        public AgDataGridColumnChooser()
        {
            this.DefaultStyleKey = typeof(AgDataGridColumnChooser);
            this.emptyElement = CreateEmptyElement();
        }
        #region public
        protected internal object EmptyElement {
            get { return this.emptyElement; }
        }
        #endregion

        #region inner properties
        StackPanel itemsContainer;
        protected virtual StackPanel ItemsContainer {
            // A failed lookup is not cached, so later calls keep retrying until the template
            // supplies the part; until then Items is null too.
            get { return itemsContainer ?? (itemsContainer = GetTemplateChild(ElementItemsContainerName) as StackPanel); }
        }
        protected internal UIElementCollection Items { get { return (ItemsContainer != null)? ItemsContainer.Children : null; } }
        #endregion

        #region inner methods
        public void BuildHeadersList(ReadOnlyCollection<AgDataGridColumn> columns) {
            // Builds headers for the given columns into Items and passes the placeholder along to
            // the builder.
            CreateHeadersBuilder(columns).BuildElements(EmptyElement);
        }
        CustomizationFormHeadersBuilder CreateHeadersBuilder(ReadOnlyCollection<AgDataGridColumn> columns) {
            return new CustomizationFormHeadersBuilder(columns, this.Items);
        }
        protected virtual object CreateEmptyElement() {
            return new ColumnChooserEmptyElement();
        }
        public void ClearHeadersList() {
            if(ItemsContainer == null)
                return;
            Items.Clear();
        }
        bool ItemsContains(AgDataGridColumn column) {
            // Linear scan of the container's children; children that are not column headers are
            // skipped.
            for(int i = 0; i < Items.Count; i++) {
                AgDataGridColumnHeader header = Items[i] as AgDataGridColumnHeader;
                if(header != null && header.Column == column) return true;
            }
            return false;
        }
        #endregion

        #region internalmethods
        internal void Initialize()
        {
            // Clearing the children and forgetting the cached container makes the next
            // ItemsContainer access read the part from the currently applied template.
            if (ItemsContainer != null && Items != null)
                Items.Clear();
            itemsContainer = null;
        }
        #endregion
        #region IDropableObject Members

        public bool CanAccept() {
            return true;
        }
        public bool CanAccept(IDragableObject dragObject, Point position) {
            AgDataGridColumnHeader header = dragObject as AgDataGridColumnHeader;
            // Any drag object that is not a column header is refused. So is a header whose column
            // has ShowInColumnChooser false, or one whose column is already listed.
            return header != null && header.Column.ShowInColumnChooser && !ItemsContains(header.Column);
        }

        public Rect GetThumbRect(Point position) {
            return new Rect(position.X, position.Y, 10, 20);
        }
        public void AcceptDrag(IDragableObject dragObject, Point position) {
            AgDataGridColumnHeader header = dragObject as AgDataGridColumnHeader;
            if (header == null) return;
            // The column performs the move itself; the header is not added to Items here.
            header.Column.MoveToColumnChooser();
        }

        public FrameworkElement GetThumbObject() {
            return null;
        }
        #endregion

        #region inner
        public AgDataGridColumnChooserHeader GetHeader(int index) {
            if(this.ItemsContainer == null) return null;
            // Out-of-range indexes and children that are not chooser headers both yield null
            // instead of throwing.
            if(index < 0 || this.Items.Count <= index) return null;
            return Items[index] as AgDataGridColumnChooserHeader;
        }
        #endregion
   
    }
}
