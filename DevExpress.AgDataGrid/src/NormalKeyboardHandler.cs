/*
 * Maps keys to grid commands. The key hash provider returns key data unchanged. Handler types are
 * checked to derive from AgDataGridCommand, and commands are built by reflection from a
 * constructor taking the grid. Building a command also stores its CanExecute result as the
 * handler's Context.
 */
namespace DevExpress.AgDataGrid {
	using System;
	using System.Reflection;
	using DevExpress.Utils.KeyboardHandler;
	using DevExpress.Utils.Commands;
	using DevExpress.AgDataGrid.Commands;
	public class AgDataGridKeyHashProvider : IKeyHashProvider {
		public AgDataGridKeyHashProvider() {
		}
		public long CreateHash(long keyData) {
			return keyData;
		}
	}
	public class NormalKeyboardHandler : CommandBasedKeyboardHandler<Type> {
		AgDataGrid Control { get; set; }
		public NormalKeyboardHandler(AgDataGrid control) {
			Control = control;
		}
		/// <summary>
		/// Handler types without a constructor taking an AgDataGrid yield null, and Context is left
		/// unchanged.
		/// </summary>
		public override Command CreateHandlerCommand(Type handlerType) {
			ConstructorInfo constructorInfo = handlerType.GetConstructor(new Type[] { typeof(AgDataGrid) });
			if(constructorInfo != null) {
				Command command = (Command)constructorInfo.Invoke(new object[] { Control });
				Context = command.CanExecute();
				return command;
			}
			return null;
		}
		protected override IKeyHashProvider CreateKeyHashProviderFromContext() {
			return new AgDataGridKeyHashProvider();
		}
		protected override void ValidateHandlerId(Type handlerType) {
			if(!typeof(AgDataGridCommand).IsAssignableFrom(handlerType))
				throw new ArgumentException("handlerType");
		}
	}
}
