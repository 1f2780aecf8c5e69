/*
 * Layout contract for elements: measure, perform layout, and hooks around removal and addition.
 */
namespace DevExpress.AgDataGrid {
    public interface IElementPerformLayout {
        void PerformVisualLayout();
        System.Windows.Size Measure(System.Windows.Size availableSize);  
        void BeforeRemove();
        void AfterAdd(); 
    }   
}
