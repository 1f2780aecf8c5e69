/*
 * Splits one ordered list of child elements across three template panels. The first
 * FrozenBeginElementCount children go to the left panel, the last FrozenEndElementCount go to the
 * right panel, and the rest go to the middle panel. The middle panel's translate transform is
 * offset by minus Shift, so only the middle panel scrolls horizontally. Any change to the list or
 * to either count clears all three panels and re-adds every child, and nothing is placed until
 * OnApplyTemplate has set IsTemplateLoaded. Each panel's ShowLine request is routed through this
 * control's ShowLine event. Panels are looked up from the template on first use and then cached.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DevExpress.Xpf.Core;

namespace DevExpress.AgDataGrid {
    #region LineStackPanel

    /// <summary>
    /// Has FrozenBeginElementCount and FrozenEndElementCount properties.
    /// </summary>
    [TemplatePart(Name = "RightPanel", Type = typeof(AgLineStackPanel))]
    [TemplatePart(Name = "LeftPanel", Type = typeof(AgLineStackPanel))]
    [TemplatePart(Name = "MiddlePanel", Type = typeof(AgLineStackPanel))]
    public class AgHorizontalFrozenLineStackPanel : Control, IFrameworkElement {
        /// <summary>
        /// The region of the control that a child index belongs to, as decided by GetPanelType.
        /// </summary>
        protected enum PanelType {
            Left, Middle, Right
        }
        private const string MiddlePanelName = "MiddlePanel";
        private const string RightPanelName = "RightPanel";
        private const string LeftPanelName = "LeftPanel";
        /// <summary>
        /// Cached template parts. Each is filled on first read of its property and cleared in
        /// SubscribeEvents so it is looked up again from the current template.
        /// </summary>
        private AgLineStackPanel fMiddlePanel;
        private AgLineStackPanel fLeftPanel;
        private AgLineStackPanel fRightPanel;


        #region Dependency Properties

        /// <summary>
        /// Count of leading children placed in the left panel. Each change redistributes all
        /// children through OnChildrenChanged.
        /// </summary>
        public static readonly DependencyProperty FrozenBeginElementCountProperty =
            DependencyProperty.Register("FrozenBeginElementCount",
                                        typeof(int),
                                        typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(0,
                                                             (d, e)
                                                             => ((AgHorizontalFrozenLineStackPanel)d).OnFrozenBeginElementCountChanged()));

        /// <summary>
        /// Count of trailing children placed in the right panel. Each change redistributes all
        /// children, as for the begin count.
        /// </summary>
        public static readonly DependencyProperty FrozenEndElementCountProperty =
            DependencyProperty.Register("FrozenEndElementCount",
                                        typeof(int),
                                        typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(0,
                                                             (d, e)
                                                             => ((AgHorizontalFrozenLineStackPanel)d)
                                                                    .OnFrozenEndElementCountChanged()));

        /// <summary>
        /// Horizontal scroll offset of the middle panel only. A Shift of 30 sets the transform's X
        /// to -30, moving the middle content 30 units left while the side panels stay put.
        /// </summary>
        public static readonly DependencyProperty ShiftProperty =
            DependencyProperty.Register("Shift",
                                        typeof(double),
                                        typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(0.0,
                                                             (d, e) => ((AgHorizontalFrozenLineStackPanel)d)
                                                                           .OnShiftChanged()));

        /// <summary>
        /// Registered without metadata and with no public setter. The constructor stores a fresh
        /// collection per instance, so controls never share one list.
        /// </summary>
        public static readonly DependencyProperty ChildrenProperty =
            DependencyProperty.Register("Children",
                                        typeof(ObservableCollection<FrameworkElement>),
                                        typeof(AgHorizontalFrozenLineStackPanel),
                                        null);

        /// <summary>
        /// The default brush is created once when the property is registered and is shared by every
        /// instance that does not set its own.
        /// </summary>
        public static readonly DependencyProperty LinesFillProperty =
            DependencyProperty.Register("LinesFill",
                                        typeof(Brush),
                                        typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(new SolidColorBrush()));

        public static readonly DependencyProperty LinesMarginProperty =
            DependencyProperty.Register("LinesMargin",
                                        typeof(double),
                                        typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(0.0));

        public static readonly DependencyProperty LineWidthProperty =
            DependencyProperty.Register("LineWidth",
                                        typeof(double),
                                        typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(0.0));

        public static readonly DependencyProperty RenderLastLineProperty = DependencyProperty.Register("RenderLastLine",
            typeof(bool), typeof(AgHorizontalFrozenLineStackPanel), new PropertyMetadata(false));

        public static readonly DependencyProperty ShowLinesProperty =
            DependencyProperty.Register("ShowLines", typeof(bool), typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(false));

        public static readonly DependencyProperty FrozenLineFillProperty =
            DependencyProperty.Register("FrozenLineFill", typeof(Brush), typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(new SolidColorBrush()));

        public static readonly DependencyProperty FrozenLineWidthProperty =
            DependencyProperty.Register("FrozenLineWidth", typeof(double), typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(0.0));

        public static readonly DependencyProperty ShowFrozenLineProperty =
            DependencyProperty.Register("ShowFrozenLine", typeof(bool), typeof(AgHorizontalFrozenLineStackPanel),
                                        new PropertyMetadata(false));

        /// <summary>
        /// Null metadata gives a default of an all-zero Thickness, since that is the default value
        /// of the struct.
        /// </summary>
        public static readonly DependencyProperty FrozenLineMarginProperty =
            DependencyProperty.Register("FrozenLineMargin", typeof(Thickness),
                                        typeof(AgHorizontalFrozenLineStackPanel),
                                        null
                );

        #endregion

        #region Properties

        /// <summary>
        /// Forwards each panel's ShowLine request. With no handler attached, OnShowLine answers
        /// true by itself.
        /// </summary>
        public event ShowLineEventHandler ShowLine;
        public int FrozenBeginElementCount {
            get { return (int)GetValue(FrozenBeginElementCountProperty); }
            set { SetValue(FrozenBeginElementCountProperty, value); }
        }

        public int FrozenEndElementCount {
            get { return (int)GetValue(FrozenEndElementCountProperty); }
            set { SetValue(FrozenEndElementCountProperty, value); }
        }

        public double Shift {
            get { return (double)GetValue(ShiftProperty); }
            set { SetValue(ShiftProperty, value); }
        }

        /// <summary>
        /// Edits to this collection, such as adding, removing or moving items, raise
        /// CollectionChanged and so rebuild all three panels.
        /// </summary>
        public ObservableCollection<FrameworkElement> Children {
            get { return (ObservableCollection<FrameworkElement>)GetValue(ChildrenProperty); }
        }

        public Brush LinesFill {
            get { return (Brush)GetValue(LinesFillProperty); }
            set { SetValue(LinesFillProperty, value); }
        }

        public double LinesMargin {
            get { return (double)GetValue(LinesMarginProperty); }
            set { SetValue(LinesMarginProperty, value); }
        }

        public double LineWidth {
            get { return (double)GetValue(LineWidthProperty); }
            set { SetValue(LineWidthProperty, value); }
        }

        public bool RenderLastLine {
            get { return (bool)GetValue(RenderLastLineProperty); }
            set { SetValue(RenderLastLineProperty, value); }
        }

        public bool ShowLines {
            get { return (bool)GetValue(ShowLinesProperty); }
            set { SetValue(ShowLinesProperty, value); }
        }

        public Brush FrozenLineFill {
            get { return (Brush)GetValue(FrozenLineFillProperty); }
            set { SetValue(FrozenLineFillProperty, value); }
        }

        public double FrozenLineWidth {
            get { return (double)GetValue(FrozenLineWidthProperty); }
            set { SetValue(FrozenLineWidthProperty, value); }
        }

        public bool ShowFrozenLine {
            get { return (bool)GetValue(ShowFrozenLineProperty); }
            set { SetValue(ShowFrozenLineProperty, value); }
        }

        public Thickness FrozenLineMargin {
            get { return (Thickness)GetValue(FrozenLineMarginProperty); }
            set { SetValue(FrozenLineMarginProperty, value); }
        }

        #endregion

        /// <summary>
        /// Creates and watches the per-instance child list before any template exists. Edits made
        /// before the template loads are ignored by OnChildrenChanged and are picked up by the call
        /// in OnApplyTemplate.
        /// </summary>
        public AgHorizontalFrozenLineStackPanel() {
            DefaultStyleKey = typeof(AgHorizontalFrozenLineStackPanel);
            SetValue(ChildrenProperty, new ObservableCollection<FrameworkElement>());
            Children.CollectionChanged += OnChildrenCollectionChanged;
        }

        #region Methods

        /// <summary>
        /// The order matters. IsTemplateLoaded must be true before OnChildrenChanged, or that
        /// method returns without placing anything. SubscribeEvents clears the cached panels, so
        /// the distribution uses the new template's parts. OnShiftChanged then applies the current
        /// Shift to the newly created transform.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            IsTemplateLoaded = true;
            SubscribeEvents();
            OnChildrenChanged();
            OnShiftChanged();
        }

        protected virtual bool IsTemplateLoaded { get; private set; }

        /// <summary>
        /// Looked up from the template on every read rather than cached. It is null before a
        /// template is applied or when the template has no part by that name.
        /// </summary>
        protected System.Windows.Media.TranslateTransform MiddlePanelTransform {
            get {
                return GetTemplateChild("MiddlePanelTransform") as System.Windows.Media.TranslateTransform;
            }
        }

        /// <summary>
        /// Example with 10 children, a begin count of 2 and an end count of 3: indices 0–1 are
        /// Left, indices 7–9 are Right because i &gt; 10 - 3 - 1 = 6, and indices 2–6 are Middle.
        /// When the counts overlap, Left wins because it is tested first. With 4 children and both
        /// counts at 3, indices 0–2 are Left and index 3 is Right.
        /// </summary>
        protected virtual PanelType GetPanelType(int i) {
            if (i < FrozenBeginElementCount) return PanelType.Left;
            if (i > Children.Count - FrozenEndElementCount - 1) return PanelType.Right;
            return PanelType.Middle;
        }

        /// <summary>
        /// With no subscriber, sets e.ShowLine to true so the panel draws its line. Otherwise the
        /// subscribers' answer is left in the arguments.
        /// </summary>
        protected virtual void OnShowLine(object sender, ShowLineEventArgs e) {
            if (ShowLine != null)
                ShowLine(sender, e);
            else
                e.ShowLine = true;
        }

        protected virtual void OnChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            OnChildrenChanged();
        }

        /// <summary>
        /// Does nothing before the template supplies the transform. OnApplyTemplate calls this
        /// again, so a Shift set earlier is still applied.
        /// </summary>
        protected virtual void OnShiftChanged() {
            if (MiddlePanelTransform == null) return;
            MiddlePanelTransform.X = -Shift;
        }

        protected virtual void OnFrozenBeginElementCountChanged() {
            OnChildrenChanged();
        }

        protected virtual void OnFrozenEndElementCountChanged() {
            OnChildrenChanged();
        }

        /// <summary>
        /// Rebuilds from scratch instead of moving single items, so the panel contents always match
        /// Children and both counts. Each child is taken out of its current visual parent before it
        /// is added, because an element can have only one parent. The template must supply all
        /// three panels for the casts and Clear calls to work.
        /// </summary>
        protected virtual void OnChildrenChanged() {
            if (!IsTemplateLoaded) return;
            ((Panel)MiddlePanel).Children.Clear();
            ((Panel)LeftPanel).Children.Clear();
            ((Panel)RightPanel).Children.Clear();
            for (int i = 0; i < Children.Count; i++) {
                var panel = PanelSelector(i);
                Children[i].RemoveFromVisualTree();
                ((Panel)panel).Children.Add(Children[i]);
            }
        }

        /// <summary>
        /// Maps a child index to the cached panel for its region. Any type other than Left or
        /// Middle falls to the right panel.
        /// </summary>
        protected virtual AgLineStackPanel PanelSelector(int i) {
            switch (GetPanelType(i)) {
                case PanelType.Left:
                    return LeftPanel;

                case PanelType.Middle:
                    return MiddlePanel;

                default:
                    return RightPanel;
            }
        }

        /// <summary>
        /// For each panel, the null test reads the property, which may look the part up. If a panel
        /// is found, its handler is detached and its cache cleared. The following property read
        /// then looks the part up again from the current template and attaches OnShowLine. A panel
        /// that survives a re-template is therefore subscribed exactly once. All three parts must
        /// exist, since the final += has no null test.
        /// </summary>
        protected virtual void SubscribeEvents() {
            if (LeftPanel != null) {
                LeftPanel.ShowLine -= OnShowLine;
                fLeftPanel = null;
            }
            LeftPanel.ShowLine += OnShowLine;

            if (MiddlePanel != null) {
                MiddlePanel.ShowLine -= OnShowLine;
                fMiddlePanel = null;
            }
            MiddlePanel.ShowLine += OnShowLine;

            if (RightPanel != null) {
                RightPanel.ShowLine -= OnShowLine;
                fRightPanel = null;
            }
            RightPanel.ShowLine += OnShowLine;
        }

        /// <summary>
        /// Reads the cached panel or looks it up and caches it. If the template lacks the part, the
        /// null is not cached, so every read tries the lookup again.
        /// </summary>
        public AgLineStackPanel MiddlePanel {
            get { return fMiddlePanel ?? (fMiddlePanel = GetMiddlePanel()); }
        }

        public AgLineStackPanel LeftPanel {
            get { return fLeftPanel ?? (fLeftPanel = GetLeftPanel()); }
        }

        public AgLineStackPanel RightPanel {
            get { return fRightPanel ?? (fRightPanel = GetRightPanel()); }
        }
        protected virtual AgLineStackPanel GetMiddlePanel() {
            return GetTemplateChild(MiddlePanelName) as AgLineStackPanel;
        }

        protected virtual AgLineStackPanel GetRightPanel() {
            return GetTemplateChild(RightPanelName) as AgLineStackPanel;
        }

        protected virtual AgLineStackPanel GetLeftPanel() {
            return GetTemplateChild(LeftPanelName) as AgLineStackPanel;
        }

        #region IFrameworkElement

        /// <summary>
        /// Passes the invalidation on to all three inner panels, because their layout, not this
        /// control's own, depends on the children.
        /// </summary>
        public void InvalidateMeasureEx() {
            FrameworkElementExtension.InvalidateMeasureEx(LeftPanel);
            FrameworkElementExtension.InvalidateMeasureEx(MiddlePanel);
            FrameworkElementExtension.InvalidateMeasureEx(RightPanel);
        }

        #endregion

        /// <summary>
        /// When the height is unbounded, the height is replaced with the tallest of the three
        /// panels' desired heights, read after the base measure pass, and the base width is kept.
        /// With panel heights of 20, 24 and 18, the result is 24.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize) {
            var ret = base.MeasureOverride(availableSize);
            if (double.IsInfinity(availableSize.Height)) {
                var ls = LeftPanel.DesiredSize;
                ret.Height = Math.Max(Math.Max(ls.Height, RightPanel.DesiredSize.Height), MiddlePanel.DesiredSize.Height);
            }
            return ret;
        }
        /// <summary>
        /// Calls this control's MeasureOverride directly and returns its size. It has the same
        /// parameters as UIElement.Measure, so it hides that method when called through this type,
        /// and the result does not go through the layout system.
        /// </summary>
        public Size Measure(Size availableSize) {
            return MeasureOverride(availableSize);
        }
        #endregion
    }
    #endregion
}
