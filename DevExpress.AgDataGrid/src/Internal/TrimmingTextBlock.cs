/*
 * A control that shows its string cut down, with a trailing ellipsis, to fit the width it is
 * offered. Measuring goes through a template part TextBlock named by TextMeasurerName:
 * MeasureOverride sets that part's text to each candidate, measures it without limits and stores
 * the chosen string in TrimmedText. Changing Text invalidates measure, and changing TrimmedText
 * sets or clears a tooltip holding the full text. The applied template has to provide the measurer
 * part before any measure pass, because every measuring path dereferences it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace DevExpress.AgDataGrid.Internal {
    public class TrimmingTextBlock : Control {
        public TrimmingTextBlock() {
            this.DefaultStyleKey = typeof(TrimmingTextBlock);
        }
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(TrimmingTextBlock), new PropertyMetadata(new PropertyChangedCallback((d, e) => ((TrimmingTextBlock)d).PropertyChangedText())));
        public string Text {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public static readonly DependencyProperty TrimmedTextProperty =
            DependencyProperty.Register("TrimmedText", typeof(string), typeof(TrimmingTextBlock), new PropertyMetadata(new PropertyChangedCallback((d, e) => ((TrimmingTextBlock)d).PropertyChangedTrimmedText())));
        public string TrimmedText {
            get { return (string)GetValue(TrimmedTextProperty); }
            protected set { SetValue(TrimmedTextProperty, value); }
        }
        private const string TextMeasurerName = "TextMeasurer";
        /// <summary>
        /// Looked up by name on every access, so it reflects whichever template is currently
        /// applied.
        /// </summary>
        private TextBlock TextMeasurer {
            get { return (TextBlock)GetTemplateChild(TextMeasurerName); }
        }
        protected virtual void PropertyChangedText() {
            this.InvalidateMeasure();
        }
        private Size FullTextSize() {
            return MeasureTextSize(Text);
        }
        private Size MeasureTextSize(string text) {
            TextMeasurer.Text = text;
            TextMeasurer.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            return TextMeasurer.DesiredSize;
        }
        /// <summary>
        /// Tries the full text first, then drops one character at a time and appends "...". For
        /// "Grid" that is too wide, the candidates are "Gri...", "Gr..." and "G...", and the first
        /// one that fits is used.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize) {
            if (double.IsPositiveInfinity(availableSize.Width)) {
                TrimmedText = Text;
                return FullTextSize();
            }
            Size size = MeasureTextSize(Text);
            if (size.Width <= availableSize.Width) {
                TrimmedText = Text;
                return size;
            }
            string textToReduce = Text;
            while (textToReduce.Length > 1) {
                string reduced = ReduceText(textToReduce);
                string trimmedText = TrimText(reduced);
                Size newTrimmingSize = MeasureTextSize(trimmedText);
                if (newTrimmingSize.Width <= availableSize.Width) {
                    TrimmedText = trimmedText;
                    return newTrimmingSize;
                }
                textToReduce = reduced;
            }
            // Reached when even the one-character form is too wide; the width is zero, but the
            // height of the full text is kept.
            TrimmedText = "";
            return new Size(0, FullTextSize().Height);
        }
        private string ReduceText(string text) {
            return text.Substring(0, text.Length-1);
        }
        private string TrimText(string text) {
            return text + "...";
        }
        protected override Size ArrangeOverride(Size finalSize) {
            return base.ArrangeOverride(finalSize);
        }
        /// <summary>
        /// Shows the full text as a tooltip only while the displayed text differs from it.
        /// </summary>
        protected virtual void PropertyChangedTrimmedText() {
            if (TrimmedText != Text)
                ToolTipService.SetToolTip(this, Text);
            else
                ToolTipService.SetToolTip(this, null);
        }
    }
}
