/*
 * A menu control whose layout depends on two dependency properties, IsMultiline and Orientation.
 * It hands their values to the shared AgMenuBase logic through the GetOrientation and
 * GetIsMultiline overrides. Changes reach it through static callbacks that cast the sender back to
 * AgMenu and call virtual handlers, so subclasses can extend the reaction. An orientation change
 * updates the template before raising its notification, while a multiline change only raises its
 * notification.
 */
namespace DevExpress.AgMenu {
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	
	public class AgMenu : AgMenuBase {
		static PropertyChangedCallback IsMultiline_PropertyChanged = (d, e) => ((AgMenu)d).PropertyChangedIsMultiline();
		static PropertyChangedCallback Orientation_PropertyChanged = (d, e) => ((AgMenu)d).PropertyChangedOrientation((Orientation)e.OldValue);
		
		public static readonly DependencyProperty IsMultilineProperty = DependencyProperty.Register("IsMultiline", typeof(bool), typeof(AgMenu), new PropertyMetadata(IsMultiline_PropertyChanged));
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(AgMenu), new PropertyMetadata(Orientation_PropertyChanged));
		
		[Description("Gets or sets whether menu items are arranged into several lines when their total width exceeds the menu's width. This is a dependency property.")]
		public bool IsMultiline {
			get { return (bool)GetValue(IsMultilineProperty); }
			set { SetValue(IsMultilineProperty, value); }
		}
		[Description("Gets or sets the orientation of the menu. This is a dependency property.")]
		public Orientation Orientation {
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}
		
		public AgMenu() {
			DefaultStyleKey = typeof(AgMenu);
			// The metadata gives no default, so the property starts at default(Orientation), which
			// is Horizontal. Setting Vertical here is therefore a real change, and the Orientation
			// callback (UpdateTemplate) runs during construction.
			Orientation = Orientation.Vertical;
		}

		#region AgMenuBase
		public override Orientation GetOrientation() {
			return Orientation;
		}
		protected override bool GetIsMultiline() {
			return IsMultiline;
		}
		#endregion
		
		#region PropertyChanged handling
		protected virtual void PropertyChangedIsMultiline() {
			RaiseIsMultilineChanged();
		}
		protected virtual void PropertyChangedOrientation(Orientation oldValue) {
			UpdateTemplate();
			RaiseOrientationChanged();
		}
		#endregion
	}
}
