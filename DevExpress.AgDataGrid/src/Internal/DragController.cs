/*
 * Drives one drag-and-drop gesture: the controller is created at the grab point, fed pointer
 * positions through Move, and finished with StopDrag. Dragging begins only once the pointer leaves
 * a small threshold around the start point. After that, each move picks the first accepting drop
 * target from a cached scan of the visual tree. It also moves a floating drag-shape window and,
 * while the target accepts, a thumb window marking the drop position. Inside a scroll area a timer
 * keeps scrolling and replays the last move.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using DevExpress.Xpf.Core;

namespace DevExpress.AgDataGrid.Internal {
	public class DragController {
		public const double DefaultStartDragShift = 3d;
		public const double ScrollingTimerDelay = 100d;
		bool isDragging;
		IDragableObject dragableObject;
		IDropableObject currentDropableObject;
		Point currentMoveTo;
		bool isInScrollableArea;
		DispatcherTimer scrollTimer;
		Point localShift;
		Point localMargin;
		FrameworkElement Control;
		List<IDropableObject> cachedDropableObjects;
		public IDragableObject DragableObject { get { return dragableObject; } }
		public bool IsDragging { get { return isDragging; } }
		public bool IsInScrollableArea { get { return isInScrollableArea; } }
		public IScrollOnDragging ScrollOnDragging { get; set; }
		public double StartDragShift { get; set; }
		/// <summary>
		/// Floating window that follows the pointer and shows the shape the dragged object builds
		/// in the constructor.
		/// </summary>
		protected internal readonly AutoHideWindow DragShapeWindow = new AutoHideWindow() { HorizontalContentAlignment = HorizontalAlignment.Left, VerticalContentAlignment = VerticalAlignment.Top };
		/// <summary>
		/// Floating window for the current target's drop marker. It is hidden whenever the target
		/// under the pointer does not accept the object.
		/// </summary>
		protected internal readonly AutoHideWindow ThumbShapeWindow = new AutoHideWindow() { HorizontalContentAlignment = HorizontalAlignment.Left, VerticalContentAlignment = VerticalAlignment.Top };
		/// <summary>
		/// startPt is kept as the grab offset and margin as an extra offset. Both are subtracted
		/// from the pointer position to place the drag shape.
		/// </summary>
		public DragController(IDragableObject dragableObject, FrameworkElement control, Point startPt, Point margin) {
			this.Control = control;
			this.dragableObject = dragableObject;
			localMargin = margin;
			LocalShift = startPt;
			DragShapeWindow.Content = DragableObject.CreateDragShape();
			StartDragShift = DefaultStartDragShift;
		}
		public void Move(Point moveTo) {
			// The position is cached before the threshold test so DoScroll can replay the latest
			// pointer position. Moves that stay below the threshold do nothing more.
			this.CachedMoveTo = moveTo;
			if(!IsDragging) {
				CheckCanDrag(moveTo);
				if(!IsDragging) return;
			}
			Move(moveTo, FindDropableObject(moveTo));
		}
		public void StopDrag() {
			StopScrollingTimer();
			DragShapeWindow.Hide();
			ThumbShapeWindow.Hide();
			// The target is asked again with the last local position, because it may refuse the
			// object there. When the pointer ended outside every target, nothing is dropped.
			if(CurrentDropableObject != null && CurrentDropableObject.CanAccept(DragableObject, CurrentMoveTo))
				CurrentDropableObject.AcceptDrag(DragableObject, CurrentMoveTo);
		}
		protected Point CachedMoveTo { get; set; }
		/// <summary>
		/// The cache is built on first access and reused for the rest of the drag, so targets added
		/// to the tree later are not found.
		/// </summary>
		protected internal virtual List<IDropableObject> CachedDropableObjects { get { return cachedDropableObjects ?? BuildDropableObjectsCache(); } }
		protected IDropableObject CurrentDropableObject { get { return currentDropableObject; } }
		protected Point CurrentMoveTo { get { return currentMoveTo; } }
		protected Point LocalShift { get { return localShift; } set { localShift = value; } }
		protected Point LocalMargin { get { return localMargin; } set { localMargin = value; } }
		protected virtual List<IDropableObject> BuildDropableObjectsCache() {
			cachedDropableObjects = new List<IDropableObject>();
			FindDropableObjectsToCache(Control);
			return cachedDropableObjects;
		}
		protected virtual bool CanShowThumb(Point thumbLocation, IDropableObject drop) {
			// The thumb is shown only when its top-left corner, in root coordinates, hits the same
			// target again. A corner that falls on another target earlier in the cache, or outside
			// all targets, suppresses it.
			Point p = thumbLocation.ToRootVisual(drop);
			IDropableObject trg = FindDropableObject(p);
			return trg == drop;
		}
		protected virtual void CheckCanDrag(Point moveTo) {
			// Example: a start point at (10,10) in root coordinates and a move to (12,14) give a Y
			// distance of 4, which exceeds 3, so dragging starts. A move to (12,12) would not
			// start it.
			Point p = LocalShift.ToRootVisual(DragableObject);
			if(Math.Abs(p.X - moveTo.X) > DefaultStartDragShift || Math.Abs(p.Y - moveTo.Y) > DefaultStartDragShift) {
				isDragging = true;
			}
		}
		protected virtual void CheckScrollArea(Point p) {
			SetIsInScrollableArea(ScrollOnDragging != null && ScrollOnDragging.IsInScrollArea(p));
		}
		protected virtual void DoScroll() {
			if(ScrollOnDragging == null || !IsInScrollableArea)
				return;
			// Each tick scrolls once, then replays the cached pointer position so the target and
			// thumb follow content that moved under a still pointer.
			ScrollOnDragging.DoScroll();
			Move(CachedMoveTo);
		}
		/// <summary>
		/// Depth-first walk: an element is added before its descendants, and children are visited
		/// from last to first, so later children come earlier in the cache and win in
		/// FindDropableObject. A popup's Child is not among its visual children, so it is walked
		/// separately.
		/// </summary>
		protected virtual void FindDropableObjectsToCache(FrameworkElement obj) {
			if(obj == null)
				return;
			IDropableObject drop = obj as IDropableObject;
			if(drop != null)
				cachedDropableObjects.Add(drop);
			int childrenCount = VisualTreeHelper.GetChildrenCount(obj);
			if(childrenCount != 0) {
				for(int childIndex = childrenCount - 1; childIndex >= 0; childIndex--) {
					FindDropableObjectsToCache(VisualTreeHelper.GetChild(obj, childIndex) as FrameworkElement);
				}
			}
			Popup popup = obj as Popup;
			if(popup != null) {
				FindDropableObjectsToCache(popup.Child as FrameworkElement);
			}
		}
		/// <summary>
		/// The first cached target that accepts anything and contains the point wins, so cache
		/// order decides between overlapping targets.
		/// </summary>
		protected virtual IDropableObject FindDropableObject(Point point) {
			foreach(IDropableObject drop in CachedDropableObjects) {
				if(drop != null && drop.CanAccept() && point.IsInRootVisualCoordinates((FrameworkElement)drop)) {
					return drop;
				}
			}
			return null;
		}
		protected virtual void Move(Point moveTo, IDropableObject drop) {
			this.currentDropableObject = drop;
			DragShapeWindow.Show();
			// The pointer is converted into the target's local coordinates before the accept test
			// and thumb placement.
			currentMoveTo = moveTo.ToLocal(drop);
			if(drop != null && drop.CanAccept(DragableObject, CurrentMoveTo)) {
				Rect rect = drop.GetThumbRect(CurrentMoveTo);
				if(CanShowThumb(rect.Location(), drop))
					ShowThumb(drop.GetThumbObject(), rect, drop as FrameworkElement);
			}
			else ThumbShapeWindow.Hide();
			// Example: a pointer at (200,100), a shift of (15,5) and a margin of (2,2) put the
			// shape at Left 183, Top 93.
			DragShapeWindow.Left = moveTo.X - LocalShift.X - LocalMargin.X;
			DragShapeWindow.Top = moveTo.Y - LocalShift.Y - LocalMargin.Y;
			CheckScrollArea(moveTo);
		}
		protected virtual void SetIsInScrollableArea(bool value) {
			// The timer restarts only when the state changes, so moving within the scroll area
			// does not reset its 100 ms interval.
			if(value == IsInScrollableArea)
				return;
			isInScrollableArea = value;
			StopScrollingTimer();
			if(value)
				StartScrollTimer();
		}
		protected virtual void StartScrollTimer() {
			scrollTimer = new DispatcherTimer();
			scrollTimer.Interval = TimeSpan.FromMilliseconds(ScrollingTimerDelay);
			scrollTimer.Tick += (d, e) => DoScroll();
			scrollTimer.Start();
		}
		protected virtual void StopScrollingTimer() {
			if(scrollTimer == null)
				return;
			scrollTimer.Stop();
			scrollTimer = null;
		}
		protected virtual void SetThumb(FrameworkElement thumb) {
			if(ThumbShapeWindow.Content == thumb)
				return;
			// The new thumb is detached from its current parent first, because an element can have
			// only one parent.
			if(thumb != null)
				thumb.RemoveFromVisualTree();
			ThumbShapeWindow.Content = thumb;
		}
		protected virtual void ShowThumb(FrameworkElement thumb, Rect rect, FrameworkElement drop) {
			if(CurrentDropableObject == null)
				return;
			SetThumb(thumb);
			if(thumb != null) {
				// Width and height are applied only when positive, so a zero-size rectangle keeps
				// the thumb's own size. The corner is converted from target to root coordinates.
				if(rect.Width > 0)
					thumb.Width = rect.Width;
				if(rect.Height > 0)
					thumb.Height = rect.Height;
				Point p = new Point(rect.Left, rect.Top).ToRootVisual(CurrentDropableObject);
				ThumbShapeWindow.Show();
				ThumbShapeWindow.Left = p.X;
				ThumbShapeWindow.Top = p.Y;
			}
		}
	}
}
