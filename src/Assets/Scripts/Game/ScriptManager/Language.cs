/*
 * Loads the string table for the saved language. Init picks the Resources/Language entry whose
 * name equals the save's language, falls back to a fresh SaveJson's language, and unwraps the
 * first element of the loaded JSON. GetLanguageJson runs Init on demand.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class Language : IManager
{
    private JsonData _jsonData;
    private List<Object> language = new List<Object>();

    public void Init()
    {
        if (_jsonData != null)
            return;

        // ConfigManager must already be initialized, because the save data comes from its
        // UserConfig.
        SaveJson saveJson = Manager.Get<ConfigManager>().Get<UserConfig>().GetData();
        Object[] languages = Resources.LoadAll("Language");
        foreach (var item in languages)
        {
            language.Add(item);
        }

        for (int i = 0; i < language.Count; i++)
        {
            if (language[i].name == saveJson.language)
            {
                // Each language must sit at Language/<name>/<name>; for example, a save value X
                // loads Language/X/X.
                _jsonData = JsonMapper.ToObject(Resources.Load<TextAsset>("Language/" + language[i].name + "/" + language[i].name).text);
            }
        }

        // 存档里的语言没有对应资源时用默认语言
        if (_jsonData == null)
        {
            string name = new SaveJson().language;
            _jsonData = JsonMapper.ToObject(Resources.Load<TextAsset>("Language/" + name + "/" + name).text);
        }

        if (_jsonData.Count > 0)
        {
            // The file's root is expected to be an array whose first element holds the table.
            _jsonData = _jsonData[0];
        }
    }

    public JsonData GetLanguageJson()
    {
        if (_jsonData == null)
        {
            Init();
        }
        return _jsonData;
    }

    public void Terminate()
    {
    }
}
