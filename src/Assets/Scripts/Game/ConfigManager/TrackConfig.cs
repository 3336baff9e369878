/*
 * Deserializes the Json/TrackConfig text asset from Resources, a JSON array of objects with type
 * and prefab_path, directly into TrackJsonObject instances. GetTrackJson returns that list, which
 * stays null until Load runs.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class TrackJsonObject
{
    public string type { get; set; }
    public string prefab_path { get; set; }
}

public class TrackConfig : IConfig
{
    private List<TrackJsonObject> trackData;
    private string trackInfo = string.Empty;
    private bool isNone = false;

    public void Load()
    {
        trackInfo = "Json/TrackConfig";
        trackData = JsonMapper.ToObject<List<TrackJsonObject>>(Resources.Load<TextAsset>(trackInfo).text);
    }

    public List<TrackJsonObject> GetTrackJson()
    {
        return trackData;
    }
}
