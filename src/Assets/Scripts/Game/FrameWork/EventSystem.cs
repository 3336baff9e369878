/*
 * Keeps one multicast handler per GameEvent. AddListener chains handlers onto it. RemoveListener
 * unchains one and drops the key once none is left. Dispatch calls every chained handler in the
 * order added, passing the event and its payload, and does nothing for an event with no listener.
 */
using System;
using System.Collections.Generic;

public enum GameEvent
{
    DART_THROW,
    GAME_START,
    GOLD_CHANGED,
    SHOP_BUY,
    SHOP_USE,
}

public class EventSystem : IManager
{
    Dictionary<GameEvent, Action<GameEvent, object>> _listeners = new Dictionary<GameEvent, Action<GameEvent, object>>();

    public void Init()
    {
    }

    public void Terminate()
    {
    }

    public void AddListener(GameEvent evt, Action<GameEvent, object> handler)
    {
        if (_listeners.ContainsKey(evt))
        {
            _listeners[evt] += handler;
        }
        else
        {
            _listeners[evt] = handler;
        }
    }

    public void RemoveListener(GameEvent evt, Action<GameEvent, object> handler)
    {
        if (_listeners.ContainsKey(evt))
        {
            _listeners[evt] -= handler;
            if (_listeners[evt] == null)
            {
                _listeners.Remove(evt);
            }
        }
    }

    public void Dispatch(GameEvent evt, object data = null)
    {
        if (_listeners.ContainsKey(evt))
        {
            _listeners[evt](evt, data);
        }
    }
}
