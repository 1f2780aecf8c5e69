/*
 * Presents one menu item from a control template whose named parts hold a check or radio mark, an
 * icon, a combined icon-and-check column and free content. OnApplyTemplate caches the parts.
 * UpdateTemplateProperties runs after template application, on Loaded, and when
 * CheckAreaVisibility, Content, Icon or IsRadioItem change; it clears earlier column widths,
 * decides which parts show, and asks the enclosing IAgMenuPanel to remeasure. A panel then uses
 * the IAgMenuItemContentPresenter members on a list of sibling presenters to give them equal
 * check, icon and combined column widths, and to read where the icon column sits.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using DevExpress.AgMenu.Utils;
using System;
using DevExpress.AgMenu.Internal;

namespace DevExpress.AgMenu.Internal {
    /// <summary>
    /// Template contract: the template may supply any of these parts by name. A missing part, or
    /// one not of the listed type, leaves the matching field null, and the logic that uses that
    /// field is skipped.
    /// </summary>
    [
    TemplatePart(Name="ElementRoot", Type=typeof(Panel)), 
    TemplatePart(Name="ElementIconAreaContainer", Type=typeof(FrameworkElement)), 
    TemplatePart(Name="ElementIconCheckArea", Type=typeof(UIElement)), 
    TemplatePart(Name="ElementIconCheckAreaContainer", Type=typeof(FrameworkElement)), 
    TemplatePart(Name="ElementRadio", Type=typeof(UIElement)), 
    TemplatePart(Name="ElementContent", Type=typeof(UIElement)), 
    TemplatePart(Name="ElementIcon", Type=typeof(UIElement)), 
    TemplatePart(Name="ElementCheck", Type=typeof(UIElement)), 
    TemplatePart(Name="ElementIconArea", Type=typeof(UIElement)), 
    TemplatePart(Name="ElementCheckArea", Type=typeof(UIElement)), 
    TemplatePart(Name="ElementCheckAreaContainer", Type=typeof(FrameworkElement))
    ]
    public class AgMenuItemContentPresenter : Control, IAgMenuItemContentPresenter {
        
        /// <summary>
        /// Names passed to GetTemplateChild; they must equal the part names given in the control
        /// template for the parts to be found.
        /// </summary>
        private const string ElementCheckName = "ElementCheck";
        
        private const string ElementCheckAreaName = "ElementCheckArea";
        
        private const string ElementCheckAreaContainerName = "ElementCheckAreaContainer";
        
        private const string ElementIconName = "ElementIcon";
        
        private const string ElementIconAreaName = "ElementIconArea";
        
        private const string ElementIconAreaContainerName = "ElementIconAreaContainer";
        
        private const string ElementIconCheckAreaName = "ElementIconCheckArea";
        
        private const string ElementIconCheckAreaContainerName = "ElementIconCheckAreaContainer";
        
        private const string ElementRadioName = "ElementRadio";
        
        private const string ElementContentName = "ElementContent";
        
        private const string ElementRootName = "ElementRoot";
        
        /// <summary>
        /// References to the template parts, filled by OnApplyTemplate through as-casts. Each stays
        /// null before the template is applied, or when the part is absent or of another type,
        /// which is why every use is null-checked.
        /// </summary>
        private UIElement elementCheck;
        
        private UIElement elementCheckArea;

        private FrameworkElement elementCheckAreaContainer;
        
        private UIElement elementIcon;

        private UIElement elementIconArea;

        private FrameworkElement elementIconAreaContainer;

        private UIElement elementIconCheckArea;

        private FrameworkElement elementIconCheckAreaContainer;
        
        private UIElement elementRadio;

        private UIElement elementContent;

        private Panel elementRoot;
        
        /// <summary>
        /// Each property callback forwards to a virtual handler. Only the CheckAreaVisibility,
        /// Content, Icon and IsRadioItem handlers recompute the part layout; the other handlers are
        /// empty here, so derived classes can override them to react.
        /// </summary>
        public static readonly DependencyProperty CheckAreaVisibilityProperty =
            DependencyProperty.Register("CheckAreaVisibility", typeof(AgMenuItemCheckAreaVisibility), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).CheckAreaVisibilityChanged()));
        
        public static readonly DependencyProperty ContentProperty = 
            DependencyProperty.Register("Content", typeof(object), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).ContentChanged(e.OldValue)));
        
        public static readonly DependencyProperty ContentTemplateProperty = 
            DependencyProperty.Register("ContentTemplate", typeof(DataTemplate), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).ContentTemplateChanged((DataTemplate)e.OldValue)));
        
        public static readonly DependencyProperty HeaderProperty = 
            DependencyProperty.Register("Header", typeof(object), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).HeaderChanged(e.OldValue)));
        
        public static readonly DependencyProperty HeaderTemplateProperty = 
            DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).HeaderTemplateChanged((DataTemplate)e.OldValue)));
        
        public static readonly DependencyProperty IconProperty = 
            DependencyProperty.Register("Icon", typeof(object), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).IconChanged(e.OldValue)));
        
        public static readonly DependencyProperty IsRadioItemProperty =
            DependencyProperty.Register("IsRadioItem", typeof(bool), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).IsRadioItemChanged()));

        public static readonly DependencyProperty MenuOrientationProperty =
            DependencyProperty.Register("MenuOrientation", typeof(Orientation), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).MenuOrientationChanged()));

        public static readonly DependencyProperty ViewStyleProperty = DependencyProperty.Register(
            "ViewStyle", typeof(AgMenuItemViewStyle), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).ViewStyleChanged((AgMenuItemViewStyle)e.OldValue)));

        public static readonly DependencyProperty PositionProperty = DependencyProperty.Register(
            "Position", typeof(AgMenuItemPosition), typeof(AgMenuItemContentPresenter), new PropertyMetadata(
                (d, e) => ((AgMenuItemContentPresenter)d).PositionChanged()));

        private static readonly string[] TemplateKeyNames = new string[] {
            "TemplateMenuItemContentPresenter",
            "TemplateMenuSubItemContentPresenter",
            "TemplatePopupMenuItemContentPresenter",
            "TemplatePopupMenuSubItemContentPresenter",
        };

        protected override Size MeasureOverride(Size availableSize) {
            return base.MeasureOverride(availableSize);
        }
        public AgMenuItemCheckAreaVisibility CheckAreaVisibility { get { return (AgMenuItemCheckAreaVisibility)GetValue(CheckAreaVisibilityProperty); } set { SetValue(CheckAreaVisibilityProperty, value); } }
        public object Content { get { return GetValue(ContentProperty); } set { SetValue(ContentProperty, value); } }
        public DataTemplate ContentTemplate { get { return (DataTemplate)GetValue(ContentTemplateProperty); } set { SetValue(ContentTemplateProperty, value); } }
        public object Header { get { return GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }
        public DataTemplate HeaderTemplate { get { return (DataTemplate)GetValue(HeaderTemplateProperty); } set { SetValue(HeaderTemplateProperty, value); } }
        public object Icon { get { return GetValue(IconProperty); } set { SetValue(IconProperty, value); } }
        public bool IsRadioItem { get { return (bool)GetValue(IsRadioItemProperty); } set { SetValue(IsRadioItemProperty, value); } }
        public Orientation MenuOrientation { get { return (Orientation)GetValue(MenuOrientationProperty); } set { SetValue(MenuOrientationProperty, value); } }
        public AgMenuItemViewStyle ViewStyle { get { return (AgMenuItemViewStyle)GetValue(ViewStyleProperty); } set { SetValue(ViewStyleProperty, value); } }
        public AgMenuItemPosition Position { get { return (AgMenuItemPosition)GetValue(PositionProperty); } set { SetValue(PositionProperty, value); } }


        /// <summary>
        /// Loaded re-runs the visibility update and the panel remeasure once the control is
        /// attached to its parents, not only when properties change or the template is applied.
        /// </summary>
        public AgMenuItemContentPresenter() {
            Loaded += OnLoaded;
        }
        protected virtual void CheckAreaVisibilityChanged() {
            UpdateTemplateProperties();
        }
        protected virtual void ContentChanged(Object oldValue) {
            UpdateTemplateProperties();
        }
        protected virtual void ContentTemplateChanged(DataTemplate oldValue) {
        }
        protected virtual void HeaderChanged(Object oldValue) {
        }
        protected virtual void HeaderTemplateChanged(DataTemplate oldValue) {
        }
        protected virtual void IconChanged(Object oldValue) {
            UpdateTemplateProperties();
        }
        protected virtual void IsRadioItemChanged() {
            UpdateTemplateProperties();
        }
        protected virtual void MenuOrientationChanged() {
        }
        /// <summary>
        /// Re-reads every part because a new template brings new part instances, then applies the
        /// current property values to them right away.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            elementCheck = GetTemplateChild(ElementCheckName) as UIElement;
            elementCheckArea = GetTemplateChild(ElementCheckAreaName) as UIElement;
            elementCheckAreaContainer = GetTemplateChild(ElementCheckAreaContainerName) as FrameworkElement;
            elementIcon = GetTemplateChild(ElementIconName) as UIElement;
            elementIconArea = GetTemplateChild(ElementIconAreaName) as UIElement;
            elementIconAreaContainer = GetTemplateChild(ElementIconAreaContainerName) as FrameworkElement;
            elementIconCheckArea = GetTemplateChild(ElementIconCheckAreaName) as UIElement;
            elementIconCheckAreaContainer = GetTemplateChild(ElementIconCheckAreaContainerName) as FrameworkElement;
            elementRadio = GetTemplateChild(ElementRadioName) as UIElement;
            elementContent = GetTemplateChild(ElementContentName) as UIElement;
            elementRoot = GetTemplateChild(ElementRootName) as Panel;
            UpdateTemplateProperties();
        }
        protected virtual void ViewStyleChanged(AgMenuItemViewStyle oldValue) {
        }
        protected virtual void PositionChanged() {
        }
        /// <summary>
        /// Picks the element acting as the check column or the icon column, returning the container
        /// or the inner area depending on returnContainer. When the icon container exists but is
        /// hidden and the check container shows (ReplaceIcon without Content), the check area fills
        /// the icon slot: Icon returns the check element and Check returns null, so the check is
        /// counted once, in the icon column. Returns null when the relevant container is missing or
        /// hidden.
        /// </summary>
        private UIElement GetIconCheckAreaElement(IconCheckAreaAreaKind areaKind, Boolean returnContainer) {
            UIElement result = null;
            switch (areaKind) {
                case IconCheckAreaAreaKind.Check:
                    if (elementCheckAreaContainer != null && elementCheckAreaContainer.GetVisible()) {
                        // An absent icon container counts as visible here, so a template without
                        // one still reports its check column.
                        if (elementIconAreaContainer == null || elementIconAreaContainer.GetVisible()) 
                            result = returnContainer ? elementCheckAreaContainer : elementCheckArea;
                    }
                    break;
                case IconCheckAreaAreaKind.Icon:
                    if (elementIconAreaContainer != null && !elementIconAreaContainer.GetVisible() && elementCheckAreaContainer != null && elementCheckAreaContainer.GetVisible())
                        result = returnContainer ? elementCheckAreaContainer : elementCheckArea;
                    else if (elementIconAreaContainer != null && elementIconAreaContainer.GetVisible()) 
                        result = returnContainer ? elementIconAreaContainer : elementIconArea;
                    break;
            }
            return result;
        }
        private void OnLoaded(Object sender, RoutedEventArgs e) {
            UpdateTemplateProperties();
        }
        /// <summary>
        /// Widths set by PrepareForVerticalLayout are cleared first, so each container goes back to
        /// its natural size for the next measure before columns are equalized again.
        /// </summary>
        private void UpdateTemplateProperties() {
            if (elementIconCheckAreaContainer != null) {
                elementIconCheckAreaContainer.ClearValue(FrameworkElement.WidthProperty);
            }
            if (elementIconAreaContainer != null) {
                elementIconAreaContainer.ClearValue(FrameworkElement.WidthProperty);
            }
            if (elementCheckAreaContainer != null) {
                elementCheckAreaContainer.ClearValue(FrameworkElement.WidthProperty);
            }
            if (elementRoot != null) {
                // Among direct children of the root, content mode shows only the content part and
                // hides every other child. Without Content, the content part is hidden and every
                // other child is shown.
                foreach (UIElement element in elementRoot.Children) {
                    element.SetVisible((Content != null && element == elementContent) || (Content == null && element != elementContent));
                }
            }
            // Worked cases without Content: ReplaceIcon hides the icon container and shows the
            // check container with its mark. None shows the icon container and hides the check
            // container and both marks. ShowCheckInSeparateArea shows both containers and the
            // mark. IsRadioItem chooses the radio mark over the check mark.
            if (Content == null) {
                if (elementIconAreaContainer != null)
                    elementIconAreaContainer.SetVisible(CheckAreaVisibility != AgMenuItemCheckAreaVisibility.ReplaceIcon);
                if (elementCheckAreaContainer != null)
                    elementCheckAreaContainer.SetVisible(CheckAreaVisibility != AgMenuItemCheckAreaVisibility.None);
                Boolean check = CheckAreaVisibility == AgMenuItemCheckAreaVisibility.ReplaceIcon || CheckAreaVisibility == AgMenuItemCheckAreaVisibility.ShowCheckInSeparateArea;
                if (elementCheck != null)
                    elementCheck.SetVisible(check && !IsRadioItem);
                if (elementRadio != null)
                    elementRadio.SetVisible(check && IsRadioItem);
            }
            // With Content, any value other than None shows the check or radio mark next to the
            // content; the icon and check containers keep the state set by the root loop.
            if (Content != null) {
                if (elementCheck != null)
                    elementCheck.SetVisible(CheckAreaVisibility != AgMenuItemCheckAreaVisibility.None && !IsRadioItem);
                if (elementRadio != null)
                    elementRadio.SetVisible(CheckAreaVisibility != AgMenuItemCheckAreaVisibility.None && IsRadioItem);
            }
            // The icon shows only when there is an Icon and no Content, whatever the check
            // setting.
            if (elementIcon != null)
                elementIcon.SetVisible(Content == null && Icon != null);
            // Remeasuring the nearest IAgMenuPanel ancestor makes it lay out again with the new
            // visibility and cleared widths. When no such ancestor is found, nothing more happens.
            FrameworkElement panel = (FrameworkElement)FrameworkElementExtension.FindParent(this, typeof(IAgMenuPanel));
            if (panel != null) {
                panel.InvalidateMeasure();
            }
        }
        /// <summary>
        /// Horizontal offset of the icon column relative to this presenter; in ReplaceIcon mode
        /// that column is the check area. Returns 0 when no icon column shows.
        /// </summary>
        double IAgMenuItemContentPresenter.IconAreaLeft { 
            get {
                var element = GetIconCheckAreaElement(IconCheckAreaAreaKind.Icon, true) as FrameworkElement;
                if (element == null) return 0;
                return element.GetPositionNew(this).X;
            }
        }
        /// <summary>
        /// ActualWidth of the same column container, so the value reflects the last arrange pass.
        /// It is 0 when no icon column shows.
        /// </summary>
        double IAgMenuItemContentPresenter.IconAreaWidth {
            get { 
                var element = GetIconCheckAreaElement(IconCheckAreaAreaKind.Icon, true) as FrameworkElement;
                if (element == null) return 0;
                return element.ActualWidth;
            }
        }
        private enum IconCheckAreaAreaKind { Icon, Check }
        /// <summary>
        /// Equalizes columns across sibling presenters so their icons, check marks and content line
        /// up. Every item is type-checked before anything is changed, so a foreign implementation
        /// throws without partial width changes. An empty list leaves all maxima at 0 and changes
        /// nothing.
        /// </summary>
        void IAgMenuItemContentPresenter.PrepareForVerticalLayout(List<IAgMenuItemContentPresenter> items) {
            foreach (IAgMenuItemContentPresenter item in items) {
                if (!(item is AgMenuItemContentPresenter))
                    throw new Exception("item not is AgMenuItemContentPresenter");
            }

            

            UIElement container;
            var maxCheck = 0.0;
            {
                {
                    // The first pass reads the inner areas' DesiredSize from the last measure
                    // pass. Widths are then fixed on the containers, not on the areas.
                    var maxIcon = 0.0;
                    var maxIconCheck = 0.0;
                    foreach (AgMenuItemContentPresenter item in items) {
                        container = item.GetIconCheckAreaElement(IconCheckAreaAreaKind.Check, false);
                        if (container != null)
                            maxCheck = Math.Max(maxCheck, container.DesiredSize.Width);
                        container = item.GetIconCheckAreaElement(IconCheckAreaAreaKind.Icon, false);
                        if (container != null)
                            maxIcon = Math.Max(maxIcon, container.DesiredSize.Width);
                    }
                    // Widths are rounded up so no column is cut by a fraction: for check areas of
                    // 13.4 and 15.2, the check column becomes 16 for every item.
                    maxCheck = Math.Ceiling(maxCheck);
                    maxIcon = Math.Ceiling(maxIcon);
                    // An item whose icon column is its check area (ReplaceIcon) has no Check
                    // column here. Its check container gets maxIcon, not maxCheck.
                    foreach (AgMenuItemContentPresenter item in items) {
                        container = item.GetIconCheckAreaElement(IconCheckAreaAreaKind.Check, true);
                        if (container != null)
                            ((FrameworkElement)container).Width = maxCheck;
                        container = item.GetIconCheckAreaElement(IconCheckAreaAreaKind.Icon, true);
                        if (container != null)
                            ((FrameworkElement)container).Width = maxIcon;
                    }
                    // Measuring with unlimited space refreshes each combined icon-and-check area's
                    // DesiredSize under the new fixed column widths before it is read below.
                    foreach (AgMenuItemContentPresenter item in items) {
                        item.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    }
                    // Third column: the widest combined area, rounded up the same way, is applied
                    // to every item's combined container.
                    foreach (AgMenuItemContentPresenter item in items) {
                        if (item.elementIconCheckArea != null)
                            maxIconCheck = Math.Max(maxIconCheck, item.elementIconCheckArea.DesiredSize.Width);
                    }
                    maxIconCheck = Math.Ceiling(maxIconCheck);
                    foreach (AgMenuItemContentPresenter item in items) {
                        if (item.elementIconCheckAreaContainer != null)
                            item.elementIconCheckAreaContainer.Width = maxIconCheck;
                    }
                }
            }
        }
    }
}
