// Stand-in for the outside editors library the grid (DevExpress.AgDataGrid) shows and edits cell values with: an
// editor holds EditValue and, in a grid cell, is "in place" (EditMode) with the column as its
// owner. Plain: a text editor (a TextBox) and a check editor (a CheckBox) built in code, no theme.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace DevExpress.Xpf.Editors
{
    public enum EditMode { Standalone, InplaceInactive, InplaceActive }

    public enum InplaceEditHorizontalContentAlignment { Default, Left, Right, Center, Stretch }

    /// <summary>
    /// Only the filter panel's empty-filter text is defined here, whereas the DevExpress enum lists
    /// many more editor strings.
    /// </summary>
    public enum EditorStringId { FilterPanelEmptyFilter }

    /// <summary>The column or other owner that an in-place editor takes its alignment from and asks to begin editing.</summary>
    public interface IInplaceEditOwner
    {
        InplaceEditHorizontalContentAlignment HorizontalContentAlignment { get; }
        VerticalAlignment VerticalContentAlignment { get; }
        bool BeginEdit(BaseEdit edit, object initialEditValue);
    }

    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }

        public object OldValue { get; private set; }

        public object NewValue { get; private set; }
    }

    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);

    public class BaseEdit : Control, Internal.IInplaceEdit
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(BaseEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((BaseEdit)d).OnEditValueChanged(e.OldValue, e.NewValue)));
        public static readonly DependencyProperty DisplayTemplateProperty = DependencyProperty.Register("DisplayTemplate", typeof(ControlTemplate), typeof(BaseEdit), new PropertyMetadata((d, e) => ((BaseEdit)d).UpdateTemplate()));
        public static readonly DependencyProperty EditTemplateProperty = DependencyProperty.Register("EditTemplate", typeof(ControlTemplate), typeof(BaseEdit), new PropertyMetadata((d, e) => ((BaseEdit)d).UpdateTemplate()));
        public static readonly DependencyProperty EditModeProperty = DependencyProperty.Register("EditMode", typeof(EditMode), typeof(BaseEdit), new PropertyMetadata(EditMode.Standalone, (d, e) => ((BaseEdit)d).UpdateTemplate()));
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(BaseEdit), new PropertyMetadata(false));
        /// <summary>
        /// ShowEditorButtons is stored here, but no template reads it, so setting it changes
        /// nothing; in DevExpress it hides or shows an editor's buttons, such as a combo box's
        /// drop-down button.
        /// </summary>
        public static readonly DependencyProperty ShowEditorButtonsProperty = DependencyProperty.Register("ShowEditorButtons", typeof(bool), typeof(BaseEdit), new PropertyMetadata(true));

        bool hasFocus;

        public BaseEdit()
        {
            Focusable = true;
            UpdateTemplate();
        }

        public object EditValue { get { return GetValue(EditValueProperty); } set { SetValue(EditValueProperty, value); } }
        public ControlTemplate DisplayTemplate { get { return (ControlTemplate)GetValue(DisplayTemplateProperty); } set { SetValue(DisplayTemplateProperty, value); } }
        public ControlTemplate EditTemplate { get { return (ControlTemplate)GetValue(EditTemplateProperty); } set { SetValue(EditTemplateProperty, value); } }
        public EditMode EditMode { get { return (EditMode)GetValue(EditModeProperty); } set { SetValue(EditModeProperty, value); } }
        public bool IsReadOnly { get { return (bool)GetValue(IsReadOnlyProperty); } set { SetValue(IsReadOnlyProperty, value); } }

        IInplaceEditOwner inplaceOwner;

        public IInplaceEditOwner InplaceOwner
        {
            get { return inplaceOwner; }
            set { inplaceOwner = value; UpdatePropertiesFromOwner(); }
        }

        public bool HasFocus { get { return hasFocus; } }

        /// <summary>
        /// EditValueChanged is a plain CLR event in this stub, raised from the EditValue property
        /// callback, so it does not route through the element tree; in DevExpress it is a routed
        /// event.
        /// </summary>
        public event EditValueChangedEventHandler EditValueChanged;

        public event EventHandler HasFocusChanged;

        /// <summary>Takes the owner's content alignment.</summary>
        public void UpdatePropertiesFromOwner()
        {
            if (inplaceOwner == null) return;
            VerticalContentAlignment = inplaceOwner.VerticalContentAlignment;
            switch (inplaceOwner.HorizontalContentAlignment)
            {
                case InplaceEditHorizontalContentAlignment.Right: HorizontalContentAlignment = HorizontalAlignment.Right; break;
                case InplaceEditHorizontalContentAlignment.Center: HorizontalContentAlignment = HorizontalAlignment.Center; break;
                case InplaceEditHorizontalContentAlignment.Stretch: HorizontalContentAlignment = HorizontalAlignment.Stretch; break;
                default: HorizontalContentAlignment = HorizontalAlignment.Left; break;
            }
        }

        /// <summary>Writes EditValue back through its binding.</summary>
        public void UpdateValue()
        {
            BindingExpression binding = GetBindingExpression(EditValueProperty);
            if (binding != null) binding.UpdateSource();
        }

        protected virtual void OnEditValueChanged(object oldValue, object newValue)
        {
            if (EditValueChanged != null) EditValueChanged(this, new EditValueChangedEventArgs(oldValue, newValue));
        }

        protected override void OnGotKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e) { base.OnGotKeyboardFocus(e); SetHasFocus(true); }

        protected override void OnLostKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e) { base.OnLostKeyboardFocus(e); SetHasFocus(IsKeyboardFocusWithin); }

        void SetHasFocus(bool value)
        {
            if (hasFocus == value) return;
            hasFocus = value;
            if (HasFocusChanged != null) HasFocusChanged(this, EventArgs.Empty);
        }

        /// <summary>The display template while inactive, the edit template while editing, else the editor's own.</summary>
        void UpdateTemplate()
        {
            ControlTemplate template = EditMode == EditMode.InplaceActive ? EditTemplate : DisplayTemplate;
            Template = template ?? CreateDefaultTemplate();
        }

        /// <summary>
        /// Each EditMode change makes UpdateTemplate build this template again, unless an
        /// EditTemplate or DisplayTemplate is set. An inactive in-place editor gets a TextBlock
        /// with a one-way binding. Standalone and active editors get a TextBox bound two-way, which
        /// writes typed text back to EditValue as a string. DevExpress editors take their templates
        /// from themes and convert the text to the value's type.
        /// </summary>
        protected virtual ControlTemplate CreateDefaultTemplate()
        {
            FrameworkElementFactory text = new FrameworkElementFactory(EditMode == EditMode.InplaceInactive ? typeof(TextBlock) : typeof(TextBox));
            text.SetBinding(EditMode == EditMode.InplaceInactive ? TextBlock.TextProperty : TextBox.TextProperty, new Binding("EditValue") { RelativeSource = RelativeSource.TemplatedParent, Mode = EditMode == EditMode.InplaceInactive ? BindingMode.OneWay : BindingMode.TwoWay });
            text.SetValue(FrameworkElement.HorizontalAlignmentProperty, new TemplateBindingExtension(HorizontalContentAlignmentProperty));
            text.SetValue(FrameworkElement.VerticalAlignmentProperty, new TemplateBindingExtension(VerticalContentAlignmentProperty));
            text.SetValue(FrameworkElement.MarginProperty, new TemplateBindingExtension(PaddingProperty));
            if (EditMode != EditMode.InplaceInactive)
                text.SetValue(TextBox.IsReadOnlyProperty, new TemplateBindingExtension(IsReadOnlyProperty));
            return new ControlTemplate(GetType()) { VisualTree = text };
        }
    }

    public class TextEdit : BaseEdit
    {
    }

    public class CheckEdit : BaseEdit
    {
        public static readonly DependencyProperty IsThreeStateProperty = DependencyProperty.Register("IsThreeState", typeof(bool), typeof(CheckEdit), new PropertyMetadata(false));

        /// <summary>
        /// IsChecked only reads EditValue as bool?, so an EditValue of any other type, such as the
        /// string "true" or an int 1, reads as null; in DevExpress IsChecked is a dependency
        /// property of its own, kept in step with EditValue.
        /// </summary>
        public bool? IsChecked { get { return EditValue as bool?; } set { EditValue = value; } }

        /// <summary>Whether the box also takes the unset (null) state when clicked.</summary>
        public bool IsThreeState { get { return (bool)GetValue(IsThreeStateProperty); } set { SetValue(IsThreeStateProperty, value); } }

        protected override ControlTemplate CreateDefaultTemplate()
        {
            FrameworkElementFactory check = new FrameworkElementFactory(typeof(CheckBox));
            check.SetBinding(System.Windows.Controls.Primitives.ToggleButton.IsCheckedProperty, new Binding("EditValue") { RelativeSource = RelativeSource.TemplatedParent, Mode = BindingMode.TwoWay });
            check.SetValue(FrameworkElement.HorizontalAlignmentProperty, new TemplateBindingExtension(HorizontalContentAlignmentProperty));
            check.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            check.SetValue(UIElement.IsEnabledProperty, EditMode != EditMode.InplaceInactive);
            check.SetValue(System.Windows.Controls.Primitives.ToggleButton.IsThreeStateProperty, new TemplateBindingExtension(IsThreeStateProperty));
            return new ControlTemplate(GetType()) { VisualTree = check };
        }
    }
}
