using System;
using System.Collections.Generic;

namespace ZendaRa
{
    /// <summary>
    /// Named events: listeners subscribe to a name, and PostNotification calls every listener of
    /// that name.
    /// </summary>
    public class XJEventManager
    {
        private readonly Dictionary<string, EventHandler> listeners = new Dictionary<string, EventHandler>();

        public void AddListener(string name, EventHandler handler)
        {
            EventHandler current;
            listeners.TryGetValue(name, out current);
            listeners[name] = current + handler;
        }

        /// <summary>
        /// Removes one subscription of handler; the name is forgotten once it has no listener left.
        /// </summary>
        public void RemoveListener(string name, EventHandler handler)
        {
            EventHandler current;
            if (!listeners.TryGetValue(name, out current))
            {
                return;
            }
            current -= handler;
            if (current == null)
            {
                listeners.Remove(name);
            }
            else
            {
                listeners[name] = current;
            }
        }

        /// <summary>
        /// Calls the listeners of name with sender and args; does nothing when there are none.
        /// </summary>
        public void PostNotification(string name, object sender, EventArgs args)
        {
            EventHandler current;
            if (listeners.TryGetValue(name, out current) && current != null)
            {
                current(sender, args);
            }
        }
    }
}
