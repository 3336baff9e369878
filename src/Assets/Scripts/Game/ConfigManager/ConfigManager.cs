/*
 * Holds one instance of each config class, keyed by its type name. Init creates them all and then
 * calls Load on each one. Get<T> or Get(name) then hands out the loaded instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class ConfigManager : IManager
{

    Dictionary<string, IConfig> _configs = new Dictionary<string, IConfig>();
    public void Init()
    {

        register<GoodsInfo>();
        register<LevelInfo>();
        register<LevelConfig>();
        register<UserConfig>();
        register<TrackConfig>();
        register<ShopItem>();
        load();

       
    }

    public void Terminate()
    {
    }

    void register<T>() where T : IConfig, new()
    {
        // The key is the type's full name, so registering the same type twice makes Dictionary.Add
        // throw.
        _configs.Add(typeof(T).ToString(), new T());
    }

    public T Get<T>() where T : IConfig
    {
        foreach (var item in _configs)
        {
            // Only an exact type match counts, so a subclass of T is not found; a miss returns
            // default(T), which is null for classes.
            if (item.Value.GetType() == typeof(T))
                return (T)item.Value;
        }

        return default(T);
    }

    public IConfig Get(string name)
    {
        if (_configs.ContainsKey(name))
        {
            return _configs[name];
        }
        return null;
    }


    void load()
    {
        foreach (var item in _configs)
        {
            item.Value.Load();
        }
    }
}
