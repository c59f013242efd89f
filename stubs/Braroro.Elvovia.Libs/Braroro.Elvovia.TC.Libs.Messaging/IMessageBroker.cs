// Replaces the framework's message-broker client (not in the repo).
using System;
using System.Collections.Generic;

namespace Braroro.Elvovia.TC.Libs.Messaging
{
    /// <summary>A message that can travel through the broker.</summary>
    public interface IMessage
    {
    }

    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(string topic, IMessage message)
        {
            Topic = topic;
            Message = message;
        }

        /// <summary>The queue the message came from.</summary>
        public string Topic { get; }

        public IMessage Message { get; }
    }

    public interface IMessageBroker : IDisposable
    {
        /// <summary>The client's name, as its consumer name.</summary>
        string Name { get; set; }

        event EventHandler<MessageEventArgs> MessageReceived;

        void Subscribe(IEnumerable<string> queues);

        bool Send(string topic, IMessage message);
    }
}
