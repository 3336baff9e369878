/*
 * Keeps the player's save data in one SaveJson object, backed by UserConfig.txt in the temporary
 * cache folder. Load fills it from that file, or seeds starting values when the file is absent.
 * Callers change the object returned by GetData, and SaveByJson writes it back as JSON.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using LitJson;

public class UserConfig : IConfig
{
    private JsonData userData;
    private SaveJson save = new SaveJson();
    private string fullPath = string.Empty;
    private string userInfo = string.Empty;
    public int level;
    public void Load()
    {
        fullPath = string.Format("{0}/UserConfig.txt", Application.temporaryCachePath);

        if (!File.Exists(fullPath))
        {
            // The defaults are not written to disk here, so every Load seeds them again until
            // SaveByJson runs.
            LocalConfig();
        }
        else
        {
            userData = JsonMapper.ToObject(File.ReadAllText(fullPath));
            save.Init(userData);
        }
    }

    private void LocalConfig()
    {
        Type local = typeof(SaveJson);
        foreach (PropertyInfo info in local.GetProperties())
        {
            info.GetValue(save, null);
            if (info.Name == "weapon")
            {
                // Adds starting values 0, 100 and 1000 to the weapon, skins and scenes properties;
                // other properties keep their SaveJson defaults.
                save.WeaponAdd(0);
            }
            else if (info.Name == "skins")
            {
                save.SkinsAdd(100);
            }
            else if (info.Name == "scenes")
            {
                save.ScenesAdd(1000);
            }
        }
    }

    public SaveJson GetData()
    {
        return save;
    }

    public void SaveByJson()
    {
        SaveJson jsondata = CreateSaveGO();
        string saveData = JsonMapper.ToJson(jsondata);
        // Both branches replace the whole file with the current JSON; CreateText makes the file
        // when it is absent.
        if (!File.Exists(fullPath))
        {
            StreamWriter sw = File.CreateText(fullPath);
            sw.Write(saveData);
            sw.Close();
        }
        else
        {
            StreamWriter sw = new StreamWriter(fullPath);
            sw.Write(saveData);
            sw.Close();
        }
    }

    private SaveJson CreateSaveGO()
    {
        return save;
    }

    public void SetLevelIndex()
    {
        save.levelIndex = 0;
    }
}
