/*
 * Reads the Json/ShopItem text asset from Resources and builds one ShopJsonObjects for each array
 * entry, using reflection to copy every public field from the JSON key with the same name.
 * GetShopItemData returns the live list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Reflection;

[Serializable]
public class ShopJsonObjects
{
    public int id;
    public string type;
    public string darts_type;
    public string des;
    public string icon;
    public string texture;
    public string prefab_path;
    public int price;
}

public class ShopItem : IConfig
{
    private JsonData shopData;
    List<ShopJsonObjects> _itemData = new List<ShopJsonObjects>();
    private string shopInfo = string.Empty;

    public void Load()
    {
        shopInfo = "Json/ShopItem";
        // Resources.Load returns null when the asset is missing, and reading .text then throws.
        shopData = JsonMapper.ToObject(Resources.Load<TextAsset>(shopInfo).text);
        LoadShopItemData();
    }

    private void LoadShopItemData()
    {
        Type type = typeof(ShopJsonObjects);
        for (int i = 0; i < shopData.Count; i++)
        {
            ShopJsonObjects shopJsonObj = new ShopJsonObjects();
            foreach (FieldInfo fieldInfo in type.GetFields())
            {
                if (fieldInfo.FieldType == typeof(int))
                {
                    // Int fields are parsed from the value's JSON text: the number 120 gives
                    // "120", but a quoted "120" keeps its quotes and int.Parse throws.
                    fieldInfo.SetValue(shopJsonObj, int.Parse(shopData[i][fieldInfo.Name].ToJson()));
                    continue;
                }
                // Every field that is not an int is a string here, read with JsonData.ToString.
                fieldInfo.SetValue(shopJsonObj, shopData[i][fieldInfo.Name].ToString());
            }
            _itemData.Add(shopJsonObj);
        }
    }

    public List<ShopJsonObjects> GetShopItemData()
    {
        return _itemData;
    }
}
