/*
 * Computes where each visible menu child goes and how large the panel must be, in two steps:
 * CalcLayout runs during measure and CorrectLayout adjusts its results during arrange. The base
 * class routes both interface calls to virtual methods and prepares empty results. The horizontal
 * calculator flows children left to right, wrapping into rows and aligning them vertically within
 * each row and pushing trailing right-aligned children to the right edge. The vertical calculator
 * stacks children top to bottom, wrapping into columns, and in single-line mode widens them all to
 * the arranged width. Children with zero size keep a zero-sized rectangle, which the panel treats
 * as hidden.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using DevExpress.AgMenu.Utils;
using DevExpress.Xpf.Core;
namespace DevExpress.AgMenu.Internal {
	public class AgMenuPanelLayoutCalculatorBase : IAgMenuPanelLayoutCalculator {
		protected virtual void DoCalcLayout(AgMenuPanelLayoutCalculatorInputData inputData,
			out Rect[] childBoundsList, out Size panelSize, out bool hasEmptyAreaAfterLastChild) {
			// The array has one slot per input child; any slot a subclass does not fill stays a
			// zero rectangle.
			childBoundsList = new Rect[inputData.Children.Count];
			panelSize = new Size();
			hasEmptyAreaAfterLastChild = false;
		}
		protected virtual void DoCorrectLayout(AgMenuPanelLayoutCalculatorInputData inputData,
			ref Rect[] calculatedChildBoundsList, ref Size calculatedSize, ref bool hasEmptyAreaAfterLastChild) {
		}
		void IAgMenuPanelLayoutCalculator.CalcLayout(AgMenuPanelLayoutCalculatorInputData inputData,
			out Rect[] childBoundsList, out Size panelSize, out bool hasEmptyAreaAfterLastChild) {
			DoCalcLayout(inputData, out childBoundsList, out panelSize, out hasEmptyAreaAfterLastChild);
		}
		void IAgMenuPanelLayoutCalculator.CorrectLayout(AgMenuPanelLayoutCalculatorInputData inputData,
			ref Rect[] calculatedChildBoundsList, ref Size calculatedSize, ref bool hasEmptyAreaAfterLastChild) {
			DoCorrectLayout(inputData, ref calculatedChildBoundsList, ref calculatedSize, ref hasEmptyAreaAfterLastChild);
		}
	}
	public class AgMenuPanelHorizontalLayoutCalculator : AgMenuPanelLayoutCalculatorBase {
		protected override void DoCalcLayout(AgMenuPanelLayoutCalculatorInputData inputData,
			out Rect[] childBoundsList, out Size panelSize, out bool hasEmptyAreaAfterLastChild) {
			base.DoCalcLayout(inputData, out childBoundsList, out panelSize, out hasEmptyAreaAfterLastChild);
			double rowHeight = 0;
			double colLeft = inputData.Padding.Left;
			double panelWidth = inputData.Padding.Left;
			double panelTop = inputData.Padding.Top;
			int firstRowChildIndex = 0;
			for (int i = 0; i < inputData.Children.Count; i++) {
				Size childDesiredSize = inputData.Children[i].DesiredSize;
				// Children with zero width or height take no space and add no gap.
				if (childDesiredSize.Width != 0 && childDesiredSize.Height != 0) {
					// A row breaks only in multi-line mode and never before its first child, so a
					// single child wider than the space still occupies its own row.
					if (inputData.IsMultiLine && i > firstRowChildIndex &&
						colLeft + inputData.ChildrenOffsetX + childDesiredSize.Width > inputData.AvailableSize.Width - inputData.Padding.Right) {
						PositionRowChildrenVertically(inputData.Children, childBoundsList, firstRowChildIndex, i - 1, rowHeight);
						colLeft = inputData.Padding.Left;
						panelTop += inputData.ChildrenOffsetY + rowHeight;
						rowHeight = 0;
						firstRowChildIndex = i;
					}
					// The horizontal gap goes only between children in the same row, not before
					// the first one.
					if (i > firstRowChildIndex)
						colLeft += inputData.ChildrenOffsetX;
					childBoundsList[i] = new Rect(colLeft, panelTop, childDesiredSize.Width, childDesiredSize.Height);
					colLeft += childDesiredSize.Width;
					panelWidth = System.Math.Max(panelWidth, colLeft);
					rowHeight = System.Math.Max(rowHeight, childDesiredSize.Height);
				}
			}
			if (inputData.Children.Count > 0) {
				// In single-line mode an explicit panel Height replaces the tallest child's height
				// for vertical alignment and for the returned height.
				if (!inputData.IsMultiLine && !double.IsNaN(inputData.PanelSize.Height))
					rowHeight = inputData.PanelSize.Height;
				PositionRowChildrenVertically(inputData.Children, childBoundsList,
					firstRowChildIndex, inputData.Children.Count - 1, rowHeight);
			}
			// Example: padding 2 on all sides, a gap of 4, and children 30 and 40 wide give a
			// width of 2 + 30 + 4 + 40 + 2 = 78.
			panelSize = new Size(panelWidth + inputData.Padding.Right, panelTop + rowHeight + inputData.Padding.Bottom);
			if (panelSize.Width < inputData.AvailableSize.Width)
				CorrectAlignment(childBoundsList, inputData, ref panelSize);
		}
		protected override void DoCorrectLayout(AgMenuPanelLayoutCalculatorInputData inputData,
			ref Rect[] calculatedChildBoundsList, ref Size calculatedSize, ref bool hasEmptyAreaAfterLastChild) {
			base.DoCorrectLayout(inputData, ref calculatedChildBoundsList, ref calculatedSize, ref hasEmptyAreaAfterLastChild);
			// The empty-area flag is true only in single-line mode when the measured width is less
			// than the final width.
			hasEmptyAreaAfterLastChild = !inputData.IsMultiLine && (calculatedSize.Width < inputData.AvailableSize.Width);
		}
		void CorrectAlignment(Rect[] childBoundsList, AgMenuPanelLayoutCalculatorInputData inputData, ref Size panelSize) {
			if (double.IsInfinity(inputData.AvailableSize.Width))
				return;
			// Walks back from the last child, moving each sized right-aligned child right by the
			// unused width, for example by 50 when 200 is available and the panel needs 150. The
			// walk stops at the first sized child that is not right-aligned.
			for (int i = inputData.Children.Count - 1; i >= 0; i--) {
				Size childDesiredSize = inputData.Children[i].DesiredSize;
				if (childDesiredSize.Width != 0 && childDesiredSize.Height != 0) {
					if (inputData.Children[i].HorizontalAlignment != HorizontalAlignment.Right)
						break;
					childBoundsList[i].X += inputData.AvailableSize.Width - panelSize.Width;
				}
			}
			// Only the last child's alignment decides whether the panel claims the whole available
			// width, even if that child has zero size.
			if (inputData.Children.Count > 0 &&
				inputData.Children[inputData.Children.Count - 1].HorizontalAlignment == HorizontalAlignment.Right)
				panelSize.Width = inputData.AvailableSize.Width;
		}
		void PositionRowChildrenVertically(List<IAgMenuPanelChild> children, Rect[] childBoundsList, int firstChildIndex, int lastChildIndex, double rowHeight) {
			for (int i = firstChildIndex; i <= lastChildIndex; i++) {
				// Top alignment needs no change, because rows are already placed at their top
				// edge.
				switch (children[i].VerticalAlignment) {
					case VerticalAlignment.Center:
						RectHelper.Offset(ref childBoundsList[i], 0, (rowHeight - childBoundsList[i].Height) / 2);
						break;
					case VerticalAlignment.Bottom:
						RectHelper.Offset(ref childBoundsList[i], 0, rowHeight - childBoundsList[i].Height);
						break;
					case VerticalAlignment.Stretch:
						childBoundsList[i].Height = rowHeight;
						break;
				}
			}
		}
	}
	public class AgMenuPanelVerticalLayoutCalculator : AgMenuPanelLayoutCalculatorBase {
		protected override void DoCalcLayout(AgMenuPanelLayoutCalculatorInputData inputData,
			out Rect[] childBoundsList, out Size panelSize, out bool hasEmptyAreaAfterLastChild) {
			base.DoCalcLayout(inputData, out childBoundsList, out panelSize, out hasEmptyAreaAfterLastChild);
			if (inputData.Children.Count > 0)
				inputData.Children[0].PrepareForVerticalLayout(inputData.Children);
			double colWidth = 0;
			double colLeft = inputData.Padding.Left;
			double panelTop = inputData.Padding.Top;
			double panelHeight = inputData.Padding.Top;
			int firstColChildIndex = 0;
			for (int i = 0; i < inputData.Children.Count; i++) {
				Size childDesiredSize = inputData.Children[i].DesiredSize;
				// Only zero height skips a child here; a child with zero width is still stacked.
				if (childDesiredSize.Height != 0) {
					if (inputData.IsMultiLine && i > firstColChildIndex &&
						panelTop + inputData.ChildrenOffsetY + childDesiredSize.Height > inputData.AvailableSize.Height - inputData.Padding.Bottom) {
						// The finished column's children all take the width of its widest child.
						StretchColumnChildren(childBoundsList, firstColChildIndex, i - 1, colWidth);
						colLeft += inputData.ChildrenOffsetX + colWidth;
						panelTop = inputData.Padding.Top;
						colWidth = 0;
						firstColChildIndex = i;
					}
					if (i > firstColChildIndex)
						panelTop += inputData.ChildrenOffsetY;
					childBoundsList[i] = new Rect(colLeft, panelTop, childDesiredSize.Width, childDesiredSize.Height);
					panelTop += childDesiredSize.Height;
					panelHeight = System.Math.Max(panelHeight, panelTop);
					colWidth = System.Math.Max(colWidth, childDesiredSize.Width);
				}
			}
			if (inputData.Children.Count > 0)
				StretchColumnChildren(childBoundsList, firstColChildIndex, inputData.Children.Count - 1, colWidth);
			// Width spans up to the right edge of the last column; height is the tallest column
			// plus bottom padding.
			panelSize = new Size(colLeft + colWidth + inputData.Padding.Right, panelHeight + inputData.Padding.Bottom);
		}
		protected override void DoCorrectLayout(AgMenuPanelLayoutCalculatorInputData inputData,
			ref Rect[] calculatedChildBoundsList, ref Size calculatedSize, ref bool hasEmptyAreaAfterLastChild) {
			base.DoCorrectLayout(inputData, ref calculatedChildBoundsList, ref calculatedSize, ref hasEmptyAreaAfterLastChild);
			// Multi-line layouts keep the measured columns and the empty-area flag set during
			// measure.
			if (inputData.IsMultiLine)
				return;
			double childLeft = inputData.Padding.Left;
			// In single-line mode every sized child spans the arranged width between the
			// horizontal paddings.
			double childWidth = inputData.AvailableSize.Width - inputData.Padding.Left - inputData.Padding.Right;
			for (int i = 0; i < calculatedChildBoundsList.Length; i++) {
				Rect childBounds = calculatedChildBoundsList[i];
				if (childBounds.Width != 0 && childBounds.Height != 0) {
					childBounds.X = childLeft;
					childBounds.Width = childWidth;
					calculatedChildBoundsList[i] = childBounds;
				}
			}
			// The flag is true when the measured height is less than the final height.
			hasEmptyAreaAfterLastChild = !inputData.IsMultiLine && (calculatedSize.Height < inputData.AvailableSize.Height);
		}
		void StretchColumnChildren(Rect[] childBoundsList, int firstChildIndex, int lastChildIndex, double colWidth) {
			for (int i = firstChildIndex; i <= lastChildIndex; i++) {
				childBoundsList[i].Width = colWidth;
			}
		}
	}
}
