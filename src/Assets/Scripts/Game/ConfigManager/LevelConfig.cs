/*
 * Keeps the ordered level list from Json/LevelConfig as raw JsonData. GetLevel gives null past the
 * end, while GetLoadLevelJson wraps instead.
 */
using UnityEngine;
using LitJson;

// 关卡顺序
public class LevelConfig : IConfig
{
    private JsonData levelData;
    private string levelInfo = string.Empty;

    public void Load()
    {
        levelInfo = "Json/LevelConfig";
        levelData = JsonMapper.ToObject(Resources.Load<TextAsset>(levelInfo).text);
    }

    public int GetLevelCount()
    {
        return levelData.Count;
    }

    public JsonData GetLevel(int index)
    {
        if (index >= levelData.Count)
        {
            return null;
        }
        return levelData[index];
    }

    // 要加载的关卡 id，超过最后一关后从头开始
    public int GetLoadLevelJson(int index)
    {
        // With 5 entries, index 7 reads entry 2, and its id is parsed from that entry's JSON text.
        return int.Parse(levelData[index % levelData.Count]["id"].ToJson());
    }
}
