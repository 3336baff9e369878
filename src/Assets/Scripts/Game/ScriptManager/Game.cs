/*
 * Loads a level and manages the single dart. LoadLevel turns a play index into a level id through
 * LevelConfig and fetches that level's record from LevelInfo. It then swaps the pooled track for
 * the prefab whose type matches, has GoodsManager spawn the goods and rebuilds the dart. The
 * dart's prefab and texture come from the shop entries whose ids the save marks in use. throwDart
 * dispatches DART_THROW before it pushes the dart.
 */
using UnityEngine;

public class Game : IManager
{
    GameObject _dart;
    GameObject _track;

    public void Init()
    {
        // 点击屏幕扔出飞镖
        EventTriggerListener.Get(GameObject.Find("GameRoot/UIRoot/ScrollCircle")).onClick = (GameObject go) => { throwDart(); };
    }

    public void Terminate()
    {
    }

    public void LoadLevel(int index)
    {
        ConfigManager config = Manager.Get<ConfigManager>();
        LevelJsonObject level = config.Get<LevelInfo>().GetLevelInfo(config.Get<LevelConfig>().GetLoadLevelJson(index));
        if (_track)
        {
            ObjectPoolMag.Recovery(_track);
        }
        foreach (TrackJsonObject track in config.Get<TrackConfig>().GetTrackJson())
        {
            if (track.type == level.track)
            {
                _track = ObjectPoolMag.Get(track.prefab_path);
                _track.transform.SetParent(GameObject.Find("TrackRoot").transform);
            }
        }
        Manager.Get<GoodsManager>().LoadGoods(level.goods);
        createDart();
    }

    // 生成当前使用的武器和皮肤
    public void createDart()
    {
        SaveJson user = Manager.Get<ConfigManager>().Get<UserConfig>().GetData();
        if (_dart)
        {
            ObjectPoolMag.Recovery(_dart);
        }
        _dart = ObjectPoolMag.Get(getItem("weapon", user.usingWeapon).prefab_path);
        _dart.transform.SetParent(GameObject.Find("DartRoot").transform);
        // The dart starts at DartRoot's origin with zero velocity, so no speed from an earlier
        // throw carries over.
        _dart.transform.localPosition = Vector3.zero;
        _dart.GetComponent<Rigidbody>().velocity = Vector3.zero;
        ChageSkinTexture(getItem("skin", user.usingSkin).texture);
    }

    public void ChageSkinTexture(string texture)
    {
        _dart.GetComponent<Renderer>().material.mainTexture = Resources.Load<Texture2D>(texture);
    }

    ShopJsonObjects getItem(string type, int id)
    {
        return Manager.Get<ConfigManager>().Get<ShopItem>().GetShopItemData().Find(item => item.type == type && item.id == id);
    }

    void throwDart()
    {
        Manager.Get<EventSystem>().Dispatch(GameEvent.DART_THROW);
        // The force acts along the dart's current forward axis, so the dart's world orientation
        // sets the direction of the throw.
        _dart.GetComponent<Rigidbody>().AddForce(_dart.transform.forward * 1000f);
    }
}
