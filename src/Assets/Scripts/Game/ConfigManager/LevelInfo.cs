/*
 * Reads per-level records from Json/LevelInfo, each with an id, a track type and goods ids, and
 * finds them by id. GetIsHaveGoodsType checks a level's goods ids against the GoodsInfo table.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class LevelJsonObject
{
    public int id { get; set; }
    public string track { get; set; }
    public List<int> goods { get; set; }
}

public class LevelInfo : IConfig
{
    private List<LevelJsonObject> levelData;
    private string levelInfo = string.Empty;

    public void Load()
    {
        levelInfo = "Json/LevelInfo";
        levelData = JsonMapper.ToObject<List<LevelJsonObject>>(Resources.Load<TextAsset>(levelInfo).text);
    }

    public LevelJsonObject GetLevelInfo(int id)
    {
        return levelData.Find(level => level.id == id);
    }

    public bool GetIsHaveGoodsType(ItemType type, int id)
    {
        GoodsInfo goodsInfo = Manager.Get<ConfigManager>().Get<GoodsInfo>();
        foreach (int goods in GetLevelInfo(id).goods)
        {
            // The comparison uses the enum's name, so only the exact text Goods, Enemy or Bomb
            // matches. The first hit returns true, and an empty goods list gives false.
            if (goodsInfo.GetGoods(goods).type == type.ToString())
            {
                return true;
            }
        }
        return false;
    }
}
