using System.Windows;
using System.Windows.Controls;

namespace DevExpress.AgDataGrid {
	/// <summary>
	/// A column's header in the group panel. It sorts and drags like the column's own header;
	/// IsGroupedHeader tells the drop targets that it comes from the group panel.
	/// </summary>
	public class AgDataGridColumnGroupedHeader : AgDataGridColumnHeader {
		public AgDataGridColumnGroupedHeader(AgDataGridColumn column)
			: base(column) {
			DefaultStyleKey = typeof(AgDataGridColumnGroupedHeader);
		}
		public override bool IsGroupedHeader {
			get { return true; }
		}
	}
	/// <summary>
	/// A hidden column's header in the column chooser.
	/// </summary>
	public class AgDataGridColumnChooserHeader : AgDataGridColumnHeader {
		public AgDataGridColumnChooserHeader(AgDataGridColumn column)
			: base(column) {
			DefaultStyleKey = typeof(AgDataGridColumnChooserHeader);
		}
	}
	/// <summary>
	/// Stands in the headers panel while it has no headers and offers the grid's menu button.
	/// </summary>
	[TemplatePart(Name = MenuButtonName, Type = typeof(Button))]
	public class DataGridHeadersPanelEmptyElement : Control {
		const string MenuButtonName = "MenuButtonElement";
		public static readonly DependencyProperty ShowMenuButtonProperty = DependencyProperty.Register("ShowMenuButton", typeof(bool), typeof(DataGridHeadersPanelEmptyElement),
			new PropertyMetadata(false, (d, e) => ((DataGridHeadersPanelEmptyElement)d).UpdateMenuButton()));
		public DataGridHeadersPanelEmptyElement() {
			DefaultStyleKey = typeof(DataGridHeadersPanelEmptyElement);
		}
		public bool ShowMenuButton { get { return (bool)GetValue(ShowMenuButtonProperty); } set { SetValue(ShowMenuButtonProperty, value); } }
		public Button MenuButton { get; private set; }
		IHeadersPanelEmptyElementOwner Owner { get { return this.FindOwner<IHeadersPanelEmptyElementOwner>(); } }
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			if(MenuButton != null) MenuButton.Click -= OnMenuButtonClick;
			MenuButton = GetTemplateChild(MenuButtonName) as Button;
			if(MenuButton != null) MenuButton.Click += OnMenuButtonClick;
			UpdateMenuButton();
		}
		void OnMenuButtonClick(object sender, RoutedEventArgs e) {
			if(Owner != null) Owner.MenuButtonClick();
		}
		void UpdateMenuButton() {
			if(MenuButton != null) MenuButton.Visibility = ShowMenuButton ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
