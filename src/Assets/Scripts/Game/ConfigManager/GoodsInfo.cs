/*
 * Reads the goods table from Resources Json/GoodsInfo into GoodsJsonObject records and finds them
 * by id. Load must run before GetGoods.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public enum ItemType
{
    Goods,
    Enemy,
    Bomb,
}

public class GoodsJsonObject
{
    public int id { get; set; }
    public string type { get; set; }
    public string prefab_path { get; set; }
}

public class GoodsInfo : IConfig
{
    private List<GoodsJsonObject> goodsData;
    private string goodsInfo = string.Empty;

    public void Load()
    {
        goodsInfo = "Json/GoodsInfo";
        goodsData = JsonMapper.ToObject<List<GoodsJsonObject>>(Resources.Load<TextAsset>(goodsInfo).text);
    }

    public GoodsJsonObject GetGoods(int id)
    {
        // Returns the first record with that id, or null when none matches.
        return goodsData.Find(goods => goods.id == id);
    }
}
