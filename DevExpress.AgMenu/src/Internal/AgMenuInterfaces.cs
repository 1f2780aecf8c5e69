namespace DevExpress.AgMenu.Internal {
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;

	/// <summary>
	/// What AgMenuPanel and its layout calculators read from, and report to, each child (a menu item).
	/// </summary>
	public interface IAgMenuPanelChild {
		double IconAreaLeft { get; }
		double IconAreaWidth { get; }
		bool IsFirstVisibleChild { set; }
		bool IsLastVisibleChild { set; }
		Size DesiredSize { get; }
		HorizontalAlignment HorizontalAlignment { get; }
		VerticalAlignment VerticalAlignment { get; }
		void PrepareForVerticalLayout(List<IAgMenuPanelChild> items);
	}
	/// <summary>
	/// The part of an item's template that draws check, icon and header; vertical menus align the
	/// icon columns of all items through it.
	/// </summary>
	public interface IAgMenuItemContentPresenter {
		double IconAreaLeft { get; }
		double IconAreaWidth { get; }
		void PrepareForVerticalLayout(List<IAgMenuItemContentPresenter> items);
	}
	/// <summary>
	/// A menu's items host as the menu sees it.
	/// </summary>
	public interface IAgMenuPanel {
		Size DesiredSize { get; }
		bool HasEmptyAreaAfterLastItem { get; }
		double IconAreaLeft { get; }
		double IconAreaWidth { get; }
	}
	/// <summary>
	/// The menu that owns an AgMenuPanel: the panel registers itself as ItemsHost and follows the
	/// owner's layout orientation and multiline setting.
	/// </summary>
	public interface IAgMenuPanelOwner {
		IAgMenuPanel ItemsHost { get; set; }
		bool IsMultiline { get; }
		Orientation Orientation { get; }
		event EventHandler IsMultilineChanged;
		event EventHandler OrientationChanged;
	}
	public interface IAgMenuPanelLayoutCalculator {
		void CalcLayout(AgMenuPanelLayoutCalculatorInputData inputData, out Rect[] childBoundsList, out Size panelSize, out bool hasEmptyAreaAfterLastChild);
		void CorrectLayout(AgMenuPanelLayoutCalculatorInputData inputData, ref Rect[] calculatedChildBoundsList, ref Size calculatedSize, ref bool hasEmptyAreaAfterLastChild);
	}
	/// <summary>
	/// Content of a scrolling popup: the panel of items, scrolled item by item.
	/// </summary>
	public interface IAgMenuScrollViewerContent {
		int ChildCount { get; }
		void AdjustHeightForFullyVisibleItems(ref double height);
		double GetChildHeight(int index);
	}
	public interface IAgMenuScrollViewer {
		void ResetTopIndex();
	}
	/// <summary>
	/// A scroll viewer that the panel of items registers with.
	/// </summary>
	public interface IAgMenuScrollViewerChildrenOwner {
		void SetChild(IAgMenuScrollViewerContent child);
	}
	/// <summary>
	/// A list of items that AgMenuCheckingController keeps radio-exclusive.
	/// </summary>
	public interface IAgMenuCheckingControllerClient {
		event EventHandler<AgMenuCheckingControllerClientItemCheckedEventArgs> ItemChecked;
		int GetItemCount();
		bool IsItemChecked(int index);
		bool IsRadioItem(int index);
		object GetItemGroup(int index);
		void UncheckItem(int index);
	}
}
