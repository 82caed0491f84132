using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace DALRONO.TORMEREX.Shared.Utility
{
    /// <summary>
    /// Process-wide message hub. Each recipient and context pair holds a single action, and
    /// messages are matched by action type and context.
    /// </summary>
    public class Messenger
    {
        #region Fields

        private static Messenger _instance;
        private static readonly object CreationLock = new object();

        /// <summary>
        /// The dictionary in which all message recipients are stored.
        /// </summary>
        private static readonly ConcurrentDictionary<MessengerKey, object> Dictionary = new ConcurrentDictionary<MessengerKey, object>();

        #endregion

        #region Constructor

        private Messenger()
        {
        }

        #endregion
        #region Methods

        public static Messenger Default
        {
            get
            {
                // Double-checked locking, so that only one instance is created when several
                // threads first touch Default at once.
                if (_instance == null)
                {
                    lock (CreationLock)
                    {
                        if (_instance == null)
                        {
                            _instance = new Messenger();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Registers a recipient for a type of message T.
        /// implementation without context.
        /// </summary>
        /// <typeparam name="T">The type of message that the recipient registers for.</typeparam>
        /// <param name="recipient">The recipient that will receive the messages.</param>
        /// <param name="action">The action that will be executed when a message of type T is sent.</param>
        public void Register<T>(object recipient, Action<T> action)
        {
            // Removes any existing context-free registration first, because TryAdd will not
            // replace an action already stored under the same key.
            this.Unregister(recipient);
            this.Register(recipient, action, null);
        }
        /// <summary>
        /// Registers a recipient for a type of message T and
        /// a matching context
        /// </summary>
        /// <typeparam name="T">The type of message that the recipient registers for.</typeparam>
        /// <param name="recipient">The recipient that will receive the messages.</param>
        /// <param name="action">The action that will be executed when a message of type T is sent.</param>
        /// <param name="context">The context that will be used to match messages sent by a sender.</param>
        public void Register<T>(object recipient, Action<T> action, object context)
        {
            var key = new MessengerKey(recipient, context);
            // For a key that already exists, TryAdd returns false and the earlier action is kept.
            Dictionary.TryAdd(key, action);
        }

        /// <summary>
        /// Unregisters a messager recipient completely. After this method
        /// is executed, the recipient will not receive any messages anymore.
        /// </summary>
        /// <param name="recipient">The recipient that must be unregistered.</param>
        public void Unregister(object recipient)
        {
            this.Unregister(recipient, null);
        }
        /// <summary>
        /// Unregisters a message recipient for a given context. After this method
        /// is executed, the recipient will not receive any messages with
        /// the corresponding context anymore.
        /// </summary>
        /// <param name="recipient">The recipient that must be unregistered.</param>
        /// <param name="context">The context that will be used to unregister the recipient.</param>
        public void Unregister(object recipient, object context)
        {
            object outAction;
            var key = new MessengerKey(recipient, context);

            // Removes only the exact recipient and context pair. Registrations under other
            // contexts remain.
            Dictionary.TryRemove(key, out outAction);
        }

        public void Send<T>(T message)
        {
            this.Send(message, null);
        }

        /// <summary>
        /// Sends a message to registered recipients. The message will
        /// reach all recipients that are registered for this message type
        /// and matching context.
        /// </summary>
        /// <typeparam name="T">The type of message that will be sent.</typeparam>
        /// <param name="message">The message to send to registered recipients.</param>
        /// <param name="context">The context that will be used to match recipients.</param>
        public void Send<T>(T message, object context)
        {
            IEnumerable<KeyValuePair<MessengerKey, object>> result;

            // Messages can also be sent without a specic context.
            if (context == null)
            {
                // A null context reaches only recipients registered without a context, never the
                // context-specific ones.
                result = Dictionary.Where(r => r.Key.Context == null);
            }
            else
            {
                // If the context is not null, only the recipients
                // that are registered for the type of message T AND
                // for the matching context will be notified.
                result = Dictionary.Where(r => r.Key.Context != null && r.Key.Context.Equals(context));
            }

            // OfType filters by the exact delegate type, so a recipient registered with
            // Action<object> does not receive a Send<string>.
            var actions = result.Select(x => x.Value).OfType<Action<T>>();

            // The query is lazy and runs over the live concurrent dictionary, so registrations
            // changed by a handler during sending may or may not be seen.
            foreach (var action in actions)
            {
                action(message);
            }
        }

        #endregion

        #region MessengerKey

        /// <summary>
        /// Dictionary key whose equality and hash combine Recipient and Context through their own
        /// Equals and GetHashCode.
        /// </summary>
        protected class MessengerKey
        {
            #region Constructor

            public MessengerKey(object recipient, object context)
            {
                Recipient = recipient;
                Context = context;
            }

            #endregion

            #region Properties

            public object Recipient { get; private set; }
            public object Context { get; private set; }

            #endregion

            #region Methods

            protected bool Equals(MessengerKey other)
            {
                return Equals(Recipient, other.Recipient) && Equals(Context, other.Context);
            }

            public override bool Equals(object obj)
            {
                if (obj is null)
                {
                    return false;
                }

                if (ReferenceEquals(this, obj))
                {
                    return true;
                }

                if (obj.GetType() != GetType())
                {
                    return false;
                }

                return Equals((MessengerKey)obj);
            }

            public override int GetHashCode()
            {
                // Multiplying by 397 before XOR keeps swapped recipient and context values from
                // always hashing the same.
                return ((Recipient != null ? Recipient.GetHashCode() : 0) * 397) ^ (Context != null ? Context.GetHashCode() : 0);
            }

            #endregion
        }

        #endregion
    }
}
