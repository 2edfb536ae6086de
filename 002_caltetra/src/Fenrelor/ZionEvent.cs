using System.Collections.Generic;

namespace Fenrelor
{
    /// <summary>
    /// The SDK's event hub by name ("new_poses", "device_connected", "hide_model", ...): Send calls
    /// the handlers listening to that name, in the order they were added, on the sender's thread.
    /// </summary>
    public static class ZionEvent
    {
        public delegate void Handler(params object[] args);

        private static Dictionary<string, Handler> handlers = new Dictionary<string, Handler>();

        public static void Listen(string message, Handler action)
        {
            Handler current;
            handlers.TryGetValue(message, out current);
            handlers[message] = current + action;
        }

        public static void Remove(string message, Handler action)
        {
            Handler current;
            if (handlers.TryGetValue(message, out current))
            {
                handlers[message] = current - action;
            }
        }

        public static void Send(string message, params object[] args)
        {
            Handler current;
            if (handlers.TryGetValue(message, out current) && current != null)
            {
                current(args);
            }
        }
    }
}
