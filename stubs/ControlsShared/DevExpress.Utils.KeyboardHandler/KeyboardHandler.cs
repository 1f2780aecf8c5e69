// Stand-in for the outside keyboard-handler base the grid's NormalKeyboardHandler derives from:
// a table from key + modifiers to a handler id; a key press creates that handler's command and
// executes it. Context is the value the handler leaves for its caller (the grid reads "handled").
using System.Collections.Generic;
using DevExpress.Data;
using DevExpress.Utils.Commands;

namespace DevExpress.Utils.KeyboardHandler
{
    public interface IKeyHashProvider
    {
        long CreateHash(long keyData);
    }

    public abstract class KeyboardHandler
    {
        public object Context { get; set; }

        public virtual bool HandleKeyDown(KeyEventArgs e) { return false; }

        public virtual bool HandleKeyUp(KeyEventArgs e) { return false; }
    }

    public abstract class CommandBasedKeyboardHandler<T> : KeyboardHandler
    {
        readonly Dictionary<long, T> handlers = new Dictionary<long, T>();

        public void RegisterKeyHandler(IKeyHashProvider provider, Keys key, Keys modifier, T handlerId)
        {
            ValidateHandlerId(handlerId);
            handlers[provider.CreateHash((long)(key | modifier))] = handlerId;
        }

        public abstract Command CreateHandlerCommand(T handlerId);

        protected abstract IKeyHashProvider CreateKeyHashProviderFromContext();

        protected virtual void ValidateHandlerId(T handlerId) { }

        public override bool HandleKeyDown(KeyEventArgs e)
        {
            T handlerId;
            if (!handlers.TryGetValue(CreateKeyHashProviderFromContext().CreateHash((long)e.KeyData), out handlerId))
                return false;
            Command command = CreateHandlerCommand(handlerId);
            if (command == null) return false;
            command.Execute();
            return true;
        }
    }
}
