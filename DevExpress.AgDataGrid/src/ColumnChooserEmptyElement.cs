/*
 * Placeholder control for the column chooser whose template text block shows the localized
 * empty-list message.
 */
using System.Windows.Controls;
using DevExpress.AgDataGrid.Localization;

namespace DevExpress.AgDataGrid {
    [System.Windows.TemplatePart(Name = ElementTextBlockName, Type = typeof(TextBlock))]
    public class ColumnChooserEmptyElement : Control {
        const string ElementTextBlockName = "text";
        public ColumnChooserEmptyElement() {
            this.DefaultStyleKey = typeof(ColumnChooserEmptyElement);
        }
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            ApplyLocalizedText();
        }
        /// <summary>
        /// Public so callers can reapply the text after the template is applied; does nothing if
        /// the template has no "text" TextBlock.
        /// </summary>
        public void ApplyLocalizedText() {
            TextBlock text = GetTemplateChild(ElementTextBlockName) as TextBlock;
            if (text != null)
                text.Text = AgDataGridLocalizer.GetString(AgDataGridStringId.ColumnChooserEmptyText);
        }
    }
}
