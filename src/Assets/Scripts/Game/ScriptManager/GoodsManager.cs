/*
 * Keeps the goods objects of the current level in spawn order. LoadGoods returns the listed
 * objects to the pool and empties the list, then takes one pooled object per id. Each object is
 * tagged Bomb when its goods type is Bomb and Goods otherwise, and its isAlive flag is reset.
 * RemoveGoodsChild drops the first entry that is go or carries that name, without pooling it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoodsManager : IManager
{
    List<GameObject> _goods = new List<GameObject>();

    public void Init()
    {
    }

    public void Terminate()
    {
    }

    // 生成关卡物品，回收上一关的物品
    public void LoadGoods(List<int> ids)
    {
        foreach (GameObject go in _goods)
        {
            ObjectPoolMag.Recovery(go);
        }
        _goods.Clear();

        GoodsInfo goodsInfo = Manager.Get<ConfigManager>().Get<GoodsInfo>();
        for (int i = 0; i < ids.Count; i++)
        {
            GoodsJsonObject info = goodsInfo.GetGoods(ids[i]);
            GameObject go = ObjectPoolMag.Get(info.prefab_path);
            go.tag = info.type == ItemType.Bomb.ToString() ? "Bomb" : "Goods";
            go.transform.SetParent(GameObject.Find("GoodsRoot").transform);
            // Items line up one unit apart along local z, starting at 1: ids [4, 7] place 4 at z 1
            // and 7 at z 2.
            go.transform.localPosition = new Vector3(0, 0, i + 1);
            go.GetComponent<Goods>().isAlive = true;
            _goods.Add(go);
        }
    }

    public void RemoveGoodsChild(GameObject go, string name)
    {
        for (int i = 0; i < _goods.Count; i++)
        {
            if (_goods[i] == go || _goods[i].name == name)
            {
                _goods.RemoveAt(i);
                return;
            }
        }
    }
}
