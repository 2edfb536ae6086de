using System.Collections.Generic;

/// <summary>
/// App-wide events by EventType. Send may come from the host's threads: handlers run on the
/// sender's thread, so those that touch the scene queue their work through DoOnMainThread.
/// </summary>
public static class EventManager
{
    public delegate void Handler(params object[] args);

    private static readonly Dictionary<EventType, Handler> sHandlers = new Dictionary<EventType, Handler>();

    public static void Listen(EventType type, Handler handler)
    {
        lock (sHandlers)
        {
            Handler current;
            sHandlers.TryGetValue(type, out current);
            sHandlers[type] = current + handler;
        }
    }

    public static void Remove(EventType type, Handler handler)
    {
        lock (sHandlers)
        {
            Handler current;
            if (sHandlers.TryGetValue(type, out current))
            {
                current -= handler;
                if (current == null) sHandlers.Remove(type);
                else sHandlers[type] = current;
            }
        }
    }

    public static void Send(EventType type, params object[] args)
    {
        Handler handlers;
        lock (sHandlers)
        {
            sHandlers.TryGetValue(type, out handlers);
        }
        if (handlers != null) handlers(args);
    }
}
