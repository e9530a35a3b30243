// Stand-in for GalaSoft.MvvmLight.Messaging.Messenger: messages delivered by exact type to registered actions.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalaSoft.MvvmLight.Messaging
{
    public class Messenger
    {
        private static readonly Messenger _default = new Messenger();
        private readonly Dictionary<Type, List<KeyValuePair<object, Delegate>>> _recipients =
            new Dictionary<Type, List<KeyValuePair<object, Delegate>>>();

        public static Messenger Default
        {
            get { return _default; }
        }

        public void Register<TMessage>(object recipient, Action<TMessage> action)
        {
            lock (_recipients)
            {
                if (!_recipients.TryGetValue(typeof(TMessage), out List<KeyValuePair<object, Delegate>> list))
                {
                    list = new List<KeyValuePair<object, Delegate>>();
                    _recipients.Add(typeof(TMessage), list);
                }
                // Keeps the recipient and the action by strong reference, so a registered
                // recipient stays alive until it is unregistered, unlike MvvmLight's Messenger,
                // which holds them through weak references.
                list.Add(new KeyValuePair<object, Delegate>(recipient, action));
            }
        }

        public void Unregister<TMessage>(object recipient, Action<TMessage> action)
        {
            lock (_recipients)
            {
                if (_recipients.TryGetValue(typeof(TMessage), out List<KeyValuePair<object, Delegate>> list))
                {
                    list.RemoveAll(r => ReferenceEquals(r.Key, recipient) && (action == null || r.Value.Equals(action)));
                }
            }
        }

        public void Send<TMessage>(TMessage message)
        {
            List<KeyValuePair<object, Delegate>> snapshot;
            lock (_recipients)
            {
                if (!_recipients.TryGetValue(typeof(TMessage), out List<KeyValuePair<object, Delegate>> list))
                {
                    return;
                }
                snapshot = list.ToList();
            }
            foreach (KeyValuePair<object, Delegate> r in snapshot)
            {
                ((Action<TMessage>)r.Value)(message);
            }
        }
    }
}
