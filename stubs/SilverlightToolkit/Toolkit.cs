// Stand-in for the Silverlight Toolkit's controls: plain WPF controls with the members the client
// uses. BusyIndicator shows its content and, while busy, a wait cursor and takes no input (BusyContent
// is kept, not drawn); NumericUpDown is a text box that parses its value, TimePicker holds its Value;
// DataForm shows its current item's content.
using System.Runtime.CompilerServices;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/toolkit", "System.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.microsoft.com/winfx/2006/xaml/presentation/toolkit", "System.Windows.Controls", AssemblyName = "PresentationFramework")]
[assembly: TypeForwardedTo(typeof(System.Windows.Controls.WrapPanel))]

namespace System.Windows.Controls
{
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty =
            DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyIndicator), new PropertyMetadata(false, (d, e) => ((BusyIndicator)d).Show()));

        public static readonly DependencyProperty BusyContentProperty =
            DependencyProperty.Register("BusyContent", typeof(object), typeof(BusyIndicator), new PropertyMetadata("Please wait..."));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }

        public object BusyContent
        {
            get { return GetValue(BusyContentProperty); }
            set { SetValue(BusyContentProperty, value); }
        }

        void Show()
        {
            // The toolkit's indicator waits DisplayAfter, a tenth of a second by default, before
            // it shows as busy; this one changes the cursor and input at once.
            Cursor = IsBusy ? Cursors.Wait : null;
            IsHitTestVisible = !IsBusy;
        }
    }

    public class NumericUpDown : RangeBase
    {
        public static readonly DependencyProperty DecimalPlacesProperty =
            DependencyProperty.Register("DecimalPlaces", typeof(int), typeof(NumericUpDown), new PropertyMetadata(0));

        readonly TextBox box = new TextBox();

        public NumericUpDown()
        {
            Maximum = 100;
            AddVisualChild(box);
            box.LostFocus += (s, e) =>
            {
                double v;
                if (double.TryParse(box.Text, out v)) Value = Math.Max(Minimum, Math.Min(Maximum, v));
                box.Text = Value.ToString("F" + DecimalPlaces);
            };
            box.Text = Value.ToString("F0");
        }

        public int DecimalPlaces
        {
            get { return (int)GetValue(DecimalPlacesProperty); }
            set { SetValue(DecimalPlacesProperty, value); }
        }

        /// <summary>
        /// Increment only maps to SmallChange, which nothing here reads, since this control has no
        /// spinner buttons or arrow-key stepping as the toolkit's control does.
        /// </summary>
        public double Increment { get { return SmallChange; } set { SmallChange = value; } }

        protected override void OnValueChanged(double oldValue, double newValue)
        {
            base.OnValueChanged(oldValue, newValue);
            box.Text = newValue.ToString("F" + DecimalPlaces);
        }

        protected override int VisualChildrenCount { get { return 1; } }

        protected override Visual GetVisualChild(int index) { return box; }

        protected override Size MeasureOverride(Size constraint)
        {
            box.Measure(constraint);
            return box.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            box.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
    }

    public class TimePicker : Control
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(DateTime?), typeof(TimePicker), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public DateTime? Value
        {
            get { return (DateTime?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public object Format { get; set; }
    }

    /// <summary>A time picker's display format, such as "HH:mm".</summary>
    public class CustomTimeFormat
    {
        public CustomTimeFormat(string format)
        {
            Format = format;
        }

        public string Format { get; private set; }
    }

    public class DataForm : ContentControl
    {
        public static readonly DependencyProperty CurrentItemProperty =
            DependencyProperty.Register("CurrentItem", typeof(object), typeof(DataForm), new PropertyMetadata(null, (d, e) => ((DataForm)d).OnCurrentItemChanged(e.OldValue, e.NewValue)));

        bool isEditing;

        /// <summary>Raised when the form starts an edit: by BeginEdit, or by the first change of the current item.</summary>
        public event EventHandler<System.ComponentModel.CancelEventArgs> BeginningEdit;

        void OnCurrentItemChanged(object oldItem, object newItem)
        {
            var old = oldItem as System.ComponentModel.INotifyPropertyChanged;
            if (old != null) old.PropertyChanged -= CurrentItemPropertyChanged;
            var now = newItem as System.ComponentModel.INotifyPropertyChanged;
            if (now != null) now.PropertyChanged += CurrentItemPropertyChanged;
            isEditing = false;
            Content = newItem;
        }

        void CurrentItemPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!isEditing) BeginEdit();
        }

        public object CurrentItem
        {
            get { return GetValue(CurrentItemProperty); }
            set { SetValue(CurrentItemProperty, value); }
        }

        /// <summary>
        /// These are kept but never read, whereas the toolkit's form uses them to start edits,
        /// commit edits and block editing.
        /// </summary>
        public bool AutoEdit { get; set; }

        public bool AutoCommit { get; set; }

        public bool IsReadOnly { get; set; }

        public event EventHandler<DataFormEditEndedEventArgs> EditEnded;

        /// <summary>Ends the edit of the current item; its bindings have already written the values.</summary>
        public bool CommitEdit() { return CommitEdit(true); }

        /// <summary>
        /// The toolkit's form validates the item before committing and returns false when that
        /// fails; this one skips validation and always reports success.
        /// </summary>
        public bool CommitEdit(bool exitEditingMode)
        {
            if (exitEditingMode) isEditing = false;
            if (EditEnded != null) EditEnded(this, new DataFormEditEndedEventArgs(DataFormEditAction.Commit));
            return true;
        }

        /// <summary>
        /// Silverlight's form calls IEditableObject's CancelEdit on the item to restore its values;
        /// this one only ends the edit and raises EditEnded, so changed values stay.
        /// </summary>
        public void CancelEdit()
        {
            isEditing = false;
            if (EditEnded != null) EditEnded(this, new DataFormEditEndedEventArgs(DataFormEditAction.Cancel));
        }

        /// <summary>Checks the current item against its data annotations.</summary>
        public bool ValidateItem()
        {
            return CurrentItem != null && System.ComponentModel.DataAnnotations.Validator.TryValidateObject(CurrentItem, new System.ComponentModel.DataAnnotations.ValidationContext(CurrentItem, null, null), null, true);
        }

        public bool BeginEdit()
        {
            if (isEditing) return true;
            var e = new System.ComponentModel.CancelEventArgs();
            if (BeginningEdit != null) BeginningEdit(this, e);
            isEditing = !e.Cancel;
            return isEditing;
        }
    }

    public enum DataFormEditAction
    {
        Commit,
        Cancel
    }

    public class DataFormEditEndedEventArgs : EventArgs
    {
        public DataFormEditEndedEventArgs(DataFormEditAction editAction)
        {
            EditAction = editAction;
        }

        public DataFormEditAction EditAction { get; private set; }
    }

    public static class TreeViewExtensions
    {
        /// <summary>Expands every item of the tree (items that are TreeViewItems, as the client builds them).</summary>
        public static void ExpandAll(this TreeView view)
        {
            ExpandToDepth(view, int.MaxValue);
        }

        /// <summary>Expands the items down to the given depth (0: the top level only).</summary>
        public static void ExpandToDepth(this TreeView view, int depth)
        {
            Expand(view.Items, depth);
        }

        static void Expand(ItemCollection items, int depth)
        {
            if (depth < 0) return;
            foreach (var item in items)
            {
                var tvi = item as TreeViewItem;
                if (tvi == null) continue;
                tvi.IsExpanded = true;
                Expand(tvi.Items, depth - 1);
            }
        }

        /// <summary>The TreeViewItem that holds this item, or null at the top level.</summary>
        public static TreeViewItem GetParentTreeViewItem(this TreeViewItem item)
        {
            return ItemsControl.ItemsControlFromItemContainer(item) as TreeViewItem;
        }
    }
}
