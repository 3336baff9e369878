/*
 * Static registry of game managers, keyed by type name. Register creates each manager as a
 * component on GameRoot for MonoBehaviour types, or with new otherwise, and also lists it for
 * per-frame updates when it is Tickable. Init, Tick and Terminate then fan out to all registered
 * managers.
 */
using System.Collections.Generic;
using UnityEngine;

public class Manager
{
    private static Dictionary<string, IManager> _mgr = new Dictionary<string, IManager>();
    /// <summary>
    /// Resolved when the class is first used, so GameRoot must already exist in the scene at that
    /// point.
    /// </summary>
    private static GameObject _root = GameObject.Find("GameRoot");
    private static List<Tickable> _ticks = new List<Tickable>();

    public static void Register<T>() where T : IManager, new()
    {
        System.Type mType = typeof(T);
        IManager mInstance = null;
        if (typeof(MonoBehaviour).IsAssignableFrom(mType))
        {
            mInstance = (IManager)_root.AddComponent(mType);
        }
        else
        {
            mInstance = new T();
        }

        if (typeof(Tickable).IsAssignableFrom(mType))
        {
            _ticks.Add((Tickable)mInstance);
        }

        // Registering the same type twice makes Dictionary.Add throw.
        _mgr.Add(mType.ToString(), mInstance);
    }

    public static void Unregister(string name)
    {
        if (_mgr.ContainsKey(name))
        {
            _mgr.Remove(name);
            foreach (Tickable item in _ticks)
            {
                if (item.ToString() == name)
                {
                    _ticks.Remove(item);
                    break;
                }
            }


        }
    }

    public static T Get<T>() where T : IManager
    {
        return (T)Get(typeof(T).ToString());
    }

    public static IManager Get(string name)
    {
        if (_mgr.ContainsKey(name))
        {
            return _mgr[name];
        }

        return null;
    }

    public static void Init()
    {
        foreach (var mgr in _mgr)
        {
            mgr.Value.Init();
        }
    }

    public static void Tick(float dt)
    {
        for (var i = 0; i < _ticks.Count; i++)
            _ticks[i].Tick(dt);
    }

    public static void Terminate()
    {
        foreach (var mgr in _mgr)
        {
            mgr.Value.Terminate();
        }
    }
}
