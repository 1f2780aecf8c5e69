/*
 * Resizes an object along one axis from a pointer drag. The start position and the object's size
 * at construction stay fixed, and each MouseMove computes a new size from the pointer's offset and
 * clamps it. The base class grows the object as the pointer moves forward, while
 * LeftResizingController grows it as the pointer moves back.
 */
namespace DevExpress.AgDataGrid.Internal {
	public class ResizingController {
		IResizableObject resizableObject;
		double startPosition;
		double startObjectSize;
		public ResizingController(IResizableObject resizableObject, double startPosition) {
			this.resizableObject = resizableObject;
			this.startObjectSize = resizableObject.Size;
			this.startPosition = startPosition;
		}
		public void MouseMove(double moveTo) {
			double calcSize = CalculateNewSize(moveTo);
			// MinSize is always applied, but MaxSize only when positive, so zero or less means no
			// upper bound. Example: start 100, size 50 and a move to 130 give 80, or 70 when
			// MaxSize is 70.
			if(calcSize < resizableObject.MinSize) calcSize = resizableObject.MinSize;
			if(resizableObject.MaxSize > 0 && calcSize > resizableObject.MaxSize) calcSize = resizableObject.MaxSize;
			ResizableObject.Size = calcSize;
		}
		public IResizableObject ResizableObject { get { return resizableObject; } }
		public double StartPosition { get { return startPosition; } }
		public double StartObjectSize { get { return startObjectSize; } }
		protected virtual double CalculateNewSize(double moveTo) {
			return StartObjectSize + moveTo - startPosition; 
		}
	}
	public class LeftResizingController : ResizingController {
		public LeftResizingController(IResizableObject resizableObject, double startPosition) : base(resizableObject, startPosition) { }
		protected override double CalculateNewSize(double moveTo) {
			// Example: start 100, size 50 and a move to 90 give 60.
			return StartObjectSize - moveTo + StartPosition;
		}
	}
}
