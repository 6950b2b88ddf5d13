using System;
using System.Collections.Generic;

/// <summary>
/// Plain singleton that hands each event payload to the handlers added for its type.
/// </summary>
public class EventManager
{
    private static EventManager mInstance;
    public static EventManager Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new EventManager();
            }
            return mInstance;
        }
    }

    private Dictionary<Type, List<Delegate>> Handlers = new Dictionary<Type, List<Delegate>>();

    public void AddListener<T>(Action<T> handler) where T : IEventParameterBase
    {
        List<Delegate> list;
        if (!Handlers.TryGetValue(typeof(T), out list))
        {
            list = new List<Delegate>();
            Handlers[typeof(T)] = list;
        }
        // A handler added twice is kept once.
        if (!list.Contains(handler))
        {
            list.Add(handler);
        }
    }

    public void RemoveListener<T>(Action<T> handler) where T : IEventParameterBase
    {
        List<Delegate> list;
        if (Handlers.TryGetValue(typeof(T), out list))
        {
            list.Remove(handler);
        }
    }

    public void TriggerEvent(IEventParameterBase e)
    {
        List<Delegate> list;
        if (Handlers.TryGetValue(e.GetType(), out list))
        {
            // A copy, so handlers may remove themselves while the event runs.
            foreach (Delegate handler in list.ToArray())
            {
                handler.DynamicInvoke(e);
            }
        }
    }
}
