/*
 * Player save data. Public fields hold scalar settings with their new-game defaults, and three
 * list properties hold owned item ids. Init refills an instance from JsonData by reflection. Each
 * public field is converted from the text of its JSON value, then each list property gets that
 * key's ints appended.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LitJson;

public class SaveJson
{
    public int levelIndex = 0;
    public int gold = 500;
    public int skillCount = 3;
    public string language = "cn";
    public int usingWeapon = 0;
    public int usingSkin = 100;
    public int usingScenes = 1000;
    public bool audioSwitch = true;
    public bool musicSwitch = true;
    public bool vibrateSwitch = true;

    public List<int> weapon { get; set; } = new List<int>();
    public List<int> skins { get; set; } = new List<int>();
    public List<int> scenes { get; set; } = new List<int>();

    public void WeaponAdd(int id)
    {
        weapon.Add(id);
    }

    public void SkinsAdd(int id)
    {
        skins.Add(id);
    }

    public void ScenesAdd(int id)
    {
        scenes.Add(id);
    }

    // 读取 UserConfig.SaveByJson 保存的数据
    public void Init(JsonData data)
    {
        Type type = typeof(SaveJson);
        foreach (FieldInfo fieldInfo in type.GetFields())
        {
            // Every public field needs a key in data, and its value's text is converted to the
            // field type, for example 500 to int 500.
            fieldInfo.SetValue(this, Convert.ChangeType(data[fieldInfo.Name].ToString(), fieldInfo.FieldType));
        }
        foreach (PropertyInfo info in type.GetProperties())
        {
            // The public properties are the three List<int> lists, so this cast holds for each of
            // them.
            List<int> list = (List<int>)info.GetValue(this, null);
            // Ids are appended after whatever the list already holds.
            for (int i = 0; i < data[info.Name].Count; i++)
            {
                list.Add(int.Parse(data[info.Name][i].ToJson()));
            }
        }
    }
}
