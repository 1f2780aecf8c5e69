// Stand-in for Silverlight's local messaging between plug-ins (System.Windows.Messaging): receivers
// and senders find each other by name within this process; a second receiver of a name fails to
// listen, and a message to a name nobody listens on completes with an error.
using System.Collections.Generic;
using System.Windows.Threading;

namespace System.Windows.Messaging
{
    public enum ReceiverNameScope
    {
        Domain,
        Global
    }

    public sealed class LocalMessageReceiver
    {
        static readonly Dictionary<string, LocalMessageReceiver> listening = new Dictionary<string, LocalMessageReceiver>();

        public LocalMessageReceiver(string receiverName)
        {
            ReceiverName = receiverName;
        }

        public string ReceiverName { get; private set; }

        public event EventHandler<MessageReceivedEventArgs> MessageReceived;

        public void Listen()
        {
            lock (listening)
            {
                if (listening.ContainsKey(ReceiverName)) throw new ListenFailedException("A receiver named " + ReceiverName + " already listens.");
                listening[ReceiverName] = this;
            }
        }

        public void Dispose()
        {
            lock (listening)
            {
                LocalMessageReceiver current;
                if (listening.TryGetValue(ReceiverName, out current) && current == this) listening.Remove(ReceiverName);
            }
        }

        internal static LocalMessageReceiver Find(string name)
        {
            lock (listening)
            {
                LocalMessageReceiver receiver;
                return listening.TryGetValue(name, out receiver) ? receiver : null;
            }
        }

        internal string Receive(string message)
        {
            var args = new MessageReceivedEventArgs(message);
            var handler = MessageReceived;
            if (handler != null) handler(this, args);
            return args.Response;
        }
    }

    public sealed class LocalMessageSender
    {
        public LocalMessageSender(string receiverName)
        {
            ReceiverName = receiverName;
        }

        public string ReceiverName { get; private set; }

        public event EventHandler<SendCompletedEventArgs> SendCompleted;

        public void SendAsync(string message)
        {
            SendAsync(message, null);
        }

        /// <summary>Delivers the message to the receiver on the dispatcher, then reports its response.</summary>
        public void SendAsync(string message, object userState)
        {
            // Unlike Silverlight, which rejects a message longer than 40 kilobytes, this stub
            // delivers a message of any length.
            Dispatcher.CurrentDispatcher.BeginInvoke(new Action(() =>
            {
                var receiver = LocalMessageReceiver.Find(ReceiverName);
                Exception error = receiver == null ? new SendFailedException("No receiver named " + ReceiverName + " listens.") : null;
                string response = receiver == null ? null : receiver.Receive(message);
                var handler = SendCompleted;
                if (handler != null) handler(this, new SendCompletedEventArgs(message, response, userState, error));
            }));
        }
    }

    public sealed class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }

        public string Response { get; set; }
    }

    public sealed class SendCompletedEventArgs : EventArgs
    {
        public SendCompletedEventArgs(string message, string response, object userState, Exception error)
        {
            Message = message;
            Response = response;
            UserState = userState;
            Error = error;
        }

        public string Message { get; private set; }

        public string Response { get; private set; }

        public object UserState { get; private set; }

        public Exception Error { get; private set; }
    }

    public class ListenFailedException : InvalidOperationException
    {
        public ListenFailedException(string message) : base(message)
        {
        }
    }

    public class SendFailedException : InvalidOperationException
    {
        public SendFailedException(string message) : base(message)
        {
        }
    }
}
